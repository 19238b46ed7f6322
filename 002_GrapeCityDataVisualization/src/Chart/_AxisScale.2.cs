/*
 * Abstract base for axis scales that caches computed state behind a dirty flag. Setting the
 * domain, range, origin, reversal, major unit or minor unit marks the scale dirty. The public
 * readers (ticks, max, min, niceMax, niceMin, start, end) call _refresh first, which runs the
 * subclass's _calculate at most once per change before delegating to the abstract getters. Tick
 * lists and actual units are stored through setters that do not mark the scale dirty. Major tick
 * models are built lazily from ticks() and cached until _setMajorTicks replaces the ticks.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _AxisScale : IAxisScale
    {
        #region fields
        /// <summary>
        /// May be null, in which case _majorTickValueModels never builds models and returns the
        /// current list as is.
        /// </summary>
        private readonly ITickValueModelBuilder _majorTickValueModelBuilder;
        /// <summary>
        /// 坐标信息域
        /// </summary>
        private List<double?> _domain = new List<double?>();
        /// <summary>
        /// 设置值域
        /// </summary>
        private List<double> _range = new List<double>();
        /// <summary>
        /// 坐标原点
        /// </summary>
        private double _origin;
        /// <summary>
        /// 坐标轴翻转
        /// </summary>
        private bool _reversed;
        /// <summary>
        /// 主刻度单位大小
        /// </summary>
        private double _majorUnit;
        /// <summary>
        /// 次刻度单位大小
        /// </summary>
        private double _minorUnit;
        /// <summary>
        /// 坐标轴是否未被计算的标志
        /// </summary>
        private bool _dirtyFlag = true;
        /// <summary>
        /// 坐标轴主刻度值<设计值>
        /// </summary>
        private List<double> _majorTicks = new List<double>();
        /// <summary>
        /// 坐标轴次刻度
        /// </summary>
        private List<double> _minorTicks = new List<double>();
        /// <summary>
        /// 坐标轴主刻度单位<实际值>
        /// </summary>
        private double _actualMajorUnit;
        /// <summary>
        /// 坐标轴次刻度单位<实际值>
        /// </summary>
        private double _actualMinorUnit;
        /// <summary>
        /// 坐标轴主刻度模型
        /// </summary>
        protected List<ITickValueModel> ___majorTickValueModels = new List<ITickValueModel>();

        /// <summary>
        /// Implemented by each subclass to report which kind of scale it is.
        /// </summary>
        public abstract ValueScaleType type
        {
            get;
        }

        #endregion
        #region method

        #region abstract
        /// <summary>
        /// 最大值
        /// </summary>
        protected abstract double _max();

        /// <summary>
        /// 最小值
        /// </summary>
        protected abstract double _min();

        /// <summary>
        /// 优化后的最大值
        /// </summary>
        protected abstract double _niceMax();
        /// <summary>
        /// 优化后的最小值
        /// </summary>
        protected abstract double _niceMin();

        /// <summary>
        /// 起始值
        /// </summary>
        protected abstract double _start();

        /// <summary>
        /// 结束值
        /// </summary>
        protected abstract double _end();

        /// <summary>
        /// 计算
        /// </summary>
        protected abstract void _calculate();

        /// <summary>
        /// 获取值
        /// </summary>
        public abstract double? value(double? value);

        public abstract double? _getTickNumber();

        public abstract void _setTickNumber(double? value);

        public abstract IDataDomain _valueRange();
        #endregion

        #region constructor
        public _AxisScale(ITickValueModelBuilder majorTickValueModelBuilder)
        {
            this._majorTickValueModelBuilder = majorTickValueModelBuilder;
        }
        #endregion

        #region public
        /// <summary>
        /// ticks
        /// </summary>
        public virtual List<double> ticks()
        {
            // Refreshing first makes the returned ticks reflect the latest settings. The stored
            // list object itself is returned, not a new list.
            this._refresh();
            return this._getMajorTicks();
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public double max()
        {
            // Like ticks, each public reader forces a pending calculation before asking the
            // subclass, so callers never see values from before the last setting change.
            this._refresh();
            return this._max();
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public double min()
        {
            this._refresh();
            return this._min();
        }

        /// <summary>
        /// 优化后的最大值
        /// </summary>
        public double niceMax()
        {
            this._refresh();
            return this._niceMax();
        }

        /// <summary>
        /// 优化后的最小值
        /// </summary>
        public double niceMin()
        {
            this._refresh();
            return this._niceMin();
        }

        /// <summary>
        /// 起始值
        /// </summary>
        public double start()
        {
            this._refresh();
            return this._start();
        }

        /// <summary>
        /// 结束值
        /// </summary>
        public double end()
        {
            this._refresh();
            return this._end();
        }
        #endregion

        /// <summary>
        /// 获得坐标信息域
        /// </summary>
        public List<double?> _getDomain()
        {
            // Returns the stored list directly, whereas _getRange passes its list through slice.
            return _domain;
        }

        /// <summary>
        /// 设置坐标信息域
        /// </summary>
        public void _setDomain(List<double?> value)
        {
            #region modified
            // Examples: [5] gives [5,5], [null,8] gives [8,8], [3,null] gives [3,3], and [1,9] is
            // taken through slice. An empty list returns early and leaves both the domain and the
            // dirty flag unchanged.
            if (value.Count == 1)
            {
                this._domain = new List<double?>() { value[0], value[0] };
            }
            else if (value.Count > 1)
            {
                if (value[0] == null)
                {
                    this._domain = new List<double?>() { value[1], value[1] };
                }
                else if (value[1] == null)
                {
                    this._domain = new List<double?>() { value[0], value[0] };
                }
                else
                {
                    this._domain = value.slice();
                }
            }
            else
            {
                return;
            }
            #endregion
            // Reached only when the domain was actually replaced.
            this._onDomainChanged();
        }

        /// <summary>
        /// 获得实际值域
        /// </summary>
        public List<double> _getRange()
        {
            return _range.slice();
        }

        /// <summary>
        /// 设置实际值域
        /// </summary>
        public void _setRange(List<double> value)
        {
            this._range = value.slice();
            this._onRangeChanged();
        }

        /// <summary>
        /// Unlike _setRange, this stores the given list itself and does not mark the scale dirty,
        /// so the next read does not recalculate because of it.
        /// </summary>
        public virtual void _internalSetRange(List<double> value)
        {
            this._range = value;
        }

        /// <summary>
        /// 获得坐标原点
        /// </summary>
        public double _getOrigin()
        {
            return _origin;
        }

        /// <summary>
        /// 设置坐标原点
        /// </summary>
        public void _setOrigin(double value)
        {
            this._origin = value;
            this._onOriginChanged();
        }

        /// <summary>
        /// 获得翻转标志
        /// </summary>
        public bool _getReversed()
        {
            return this._reversed;
        }

        /// <summary>
        /// 设置翻转标志
        /// </summary>
        public void _setReversed(bool value)
        {
            this._reversed = value;
            this._onReversedChanged();
        }

        /// <summary>
        /// 获得主刻度单位大小（实际坐标轴生成依据）
        /// </summary>
        public double _getMajorUnit()
        {
            return this._majorUnit;
        }

        /// <summary>
        /// 设置主刻度单位大小
        /// </summary>
        public void _setMajorUnit(double? value)
        {
            // When value is null this comparison is false, so null always proceeds, stores 0 and
            // marks the scale dirty. An unchanged number returns early without marking dirty.
            if (this._majorUnit == value)
                return;

            if (value != null)
            {
                if (TypeScript.Functions.TypeOf(value) == "number")
                {
                    if (!TypeScript.Functions.isNaN(value))
                    {
                        // Example: 0.5 is stored, while 1E-06, 0 or any negative number throws.
                        // NaN skips this check and is stored. NaN never compares equal, so each
                        // later NaN marks the scale dirty again.
                        if (value <= 1E-06)
                        {
                            throw new AssertError(ErrorCode.INVALID_MAJOR_UNIT, value);
                        }
                    }
                    this._majorUnit = (double)value;
                    this._onMajorUnitChanged();
                }
            }
            else
            {
                this._majorUnit = 0;
                this._onMajorUnitChanged();
            }
        }

        /// <summary>
        /// 获得次刻度单位大小
        /// </summary>
        public double _getMinorUnit()
        {
            return this._minorUnit;
        }

        /// <summary>
        /// 设置次刻度单位大小
        /// </summary>
        public void _setMinorUnit(double value)
        {
            // Only a changed value marks the scale dirty. Unlike the major unit, there is no range
            // check.
            if (this._minorUnit != value)
            {
                this._minorUnit = value;
                this._onMinorUnitChanged();
            }
        }

        /// <summary>
        /// Each of the six change hooks only sets the dirty flag. The actual recalculation is
        /// deferred to the next _refresh.
        /// </summary>
        protected void _onDomainChanged()
        {
            this._dirty();
        }

        protected void _onRangeChanged()
        {
            this._dirty();
        }

        protected void _onOriginChanged()
        {
            this._dirty();
        }

        protected void _onReversedChanged()
        {
            this._dirty();
        }

        protected void _onMajorUnitChanged()
        {
            this._dirty();
        }

        protected void _onMinorUnitChanged()
        {
            this._dirty();
        }

        /// <summary>
        /// 获得坐标轴主刻度单位<实际值>
        /// </summary>
        public double _getActualMajorUnit()
        {
            return this._actualMajorUnit;
        }

        /// <summary>
        /// 设置坐标轴主刻度单位
        /// </summary>
        public void _setActualMajorUnit(double value)
        {
            // This and the other actual-unit, tick and minor-tick setters only store the value.
            // Calling them from _calculate does not re-mark the scale dirty.
            this._actualMajorUnit = value;
        }

        /// <summary>
        /// 获得坐标轴次刻度单位<实际值>
        /// </summary>
        public double _getActualMinorUnit()
        {
            return this._actualMinorUnit;
        }

        /// <summary>
        /// 设置坐标轴次刻度单位
        /// </summary>
        public void _setActualMinorUnit(double value)
        {
            this._actualMinorUnit = value;
        }

        /// <summary>
        /// 获得坐标主刻度模型
        /// </summary>
        public List<ITickValueModel> _majorTickValueModels()
        {
            // Models are built from the refreshed major ticks, one builder call per tick. Ticks
            // for which the builder returns null are skipped.
            if (_majorTickValueModelBuilder != null)
            {
                // An empty cache counts as not built. If the builder returns null for every tick,
                // the build is attempted again on each call. The cache is not cleared when the
                // scale becomes dirty, only by _setMajorTicks.
                if (___majorTickValueModels.Count <= 0)
                {
                    var ticks = this.ticks();
                    foreach (var item in ticks)
                    {
                        var majorTickModel = this._majorTickValueModelBuilder._buildTickValue(item);
                        if (majorTickModel != null)
                        {
                            ___majorTickValueModels.push(majorTickModel);
                        }
                    }
                    // Conditional formatting is applied only when at least one model was built.
                    if (___majorTickValueModels.Count > 0)
                    {
                        _majorTickValueModelBuilder.applyConditionalFormat();
                    }
                }
            }

            return ___majorTickValueModels;
        }

        /// <summary>
        /// 获得主刻度值
        /// </summary>
        public List<double> _getMajorTicks()
        {
            return _majorTicks;
        }
        /// <summary>
        /// 设置主刻度值
        /// </summary>
        public void _setMajorTicks(List<double> value)
        {
            this._majorTicks = value;
            // Discarding the cached models makes the next _majorTickValueModels call rebuild them
            // from the new ticks.
            this.___majorTickValueModels = new List<ITickValueModel>();
        }

        /// <summary>
        /// 获得次刻度值
        /// </summary>
        public List<double> _getMinorTicks()
        {
            return _minorTicks;
        }

        /// <summary>
        /// 设置次刻度值
        /// </summary>
        public void _setMinorTicks(List<double> value)
        {
            this._minorTicks = value;
        }

        /// <summary>
        /// 根据value获得实际值。例如：时间轴通过value返回实际时间值
        /// </summary>
        public virtual double _getActualValue(double value)
        {
            // The base returns the value unchanged. Subclasses override it to map a scale value to
            // another representation.
            return value;
        }

        /// <summary>
        /// 标记需要重新计算
        /// </summary>
        protected void _dirty()
        {
            this._dirtyFlag = true;
        }

        /// <summary>
        /// 计算坐标轴
        /// </summary>
        public void _refresh()
        {
            if (this._dirtyFlag)
            {
                // The flag is cleared before _calculate runs. A change hook triggered during the
                // calculation therefore leaves the scale dirty for the next read, and an exception
                // thrown from _calculate leaves the scale marked clean.
                this._dirtyFlag = false;
                this._calculate();
            }
        }

        #endregion

    }
}
