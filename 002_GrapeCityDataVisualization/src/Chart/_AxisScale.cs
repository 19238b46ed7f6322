/*
 * Provides a base axis scale that holds the domain, range, origin, reversal and unit settings and
 * recomputes derived values only when they are read. Each setter that changes an input calls an
 * _on...Changed hook, and every hook does nothing but mark the scale dirty. Public readers such as
 * ticks, max, min, niceMax, niceMin, start and end call _refresh first, which runs the subclass's
 * _calculate at most once per batch of changes. Tick value models are built on demand from the
 * major ticks through the injected builder and cached until the major ticks are replaced.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Subclasses supply the bounds and the _calculate step; this base class only decides when
    /// _calculate runs.
    /// </summary>
    public abstract class _AxisScale : IAxisScale
    {
        private readonly ITickValueModelBuilder _majorTickValueModelBuilder;
        private List<double?> _domain;
        private List<double> _range;
        private double _origin;
        /// <summary>
        /// NaN here means no unit has been set; passing null to _setMajorUnit stores 0 instead.
        /// </summary>
        private bool _reversed;
        private double _majorUnit;
        private double _minorUnit;
        /// <summary>
        /// Cache filled by _majorTickValueModels and emptied whenever _setMajorTicks stores a new
        /// tick list.
        /// </summary>
        protected List<ITickValueModel> ___majorTickValueModels;
        /// <summary>
        /// Set by _dirty and cleared by _refresh just before _calculate runs.
        /// </summary>
        private bool _isDirty;
        private List<double> _majorTicks;
        private List<double> _minorTicks;
        private double _actualMajorUnit;
        private double _actualMinorUnit;

        //region IAxisScale

        public abstract GrapeCity.DataVisualization.Options.ValueScaleType type { get; }

        protected abstract double _max();

        protected abstract double _min();

        protected abstract double _niceMax();

        protected abstract double _niceMin();

        protected abstract double _start();

        protected abstract double _end();

        protected abstract void _calculate();

        public abstract double? value(double? value);

        public abstract double? _getTickNumber();

        public abstract void _setTickNumber(double? value);

        public abstract IDataDomain _valueRange();

        public virtual List<double> ticks()
        {
            // Refreshing first makes the returned ticks reflect every setting changed since the
            // last calculation.
            this._refresh();
            return this._getMajorTicks();
        }

        public double max()
        {
            this._refresh();
            return this._max();
        }

        public double min()
        {
            this._refresh();
            return this._min();
        }

        public double niceMax()
        {
            this._refresh();
            return this._niceMax();
        }

        public double niceMin()
        {
            this._refresh();
            return this._niceMin();
        }

        public double start()
        {
            this._refresh();
            return this._start();
        }

        public double end()
        {
            this._refresh();
            return this._end();
        }

        public List<double?> _getDomain()
        {
            return _domain;
        }

        public void _setDomain(List<double?> value)
        {
            // A single value is doubled into a zero-width domain, for example [5] becomes [5, 5];
            // an empty list leaves the domain unchanged and does not mark the scale dirty.
            if (value.Count == 1)
            {
                this._domain = new List<double?>() { value.get(0), value.get(0) };
                this._onDomainChanged();
            }
            else if (value.Count > 1)
            {
                // With two or more values, a null first value makes the second value fill both
                // ends, for example [null, 8] becomes [8, 8], and a null second value makes the
                // first fill both; if both are null the result is [null, null].
                var domain1 = value.get(0);
                if (domain1 == null)
                {
                    this._domain = new List<double?>() { value.get(1), value.get(1) };
                }
                else
                {
                    var domain2 = value.get(1);
                    if (domain2 == null)
                    {
                        this._domain = new List<double?>() { value.get(0), value.get(0) };
                    }
                    else
                    {
                        this._domain = value.slice();
                    }
                }
                this._onDomainChanged();
            }
        }

        public List<double> _getRange()
        {
            return _range.slice();
        }

        public void _setRange(List<double> value)
        {
            // Unlike _internalSetRange, this setter also marks the scale dirty so the next read
            // recalculates.
            this._range = value.slice();
            this._onRangeChanged();
        }


        /// <summary>
        /// Stores the list as passed and does not mark the scale dirty, so no recalculation is
        /// triggered by this call.
        /// </summary>
        public virtual void _internalSetRange(List<double> value)
        {
            this._range = value;
        }

        public double _getOrigin()
        {
            return this._origin;
        }

        public void _setOrigin(double value)
        {
            this._origin = value;
            this._onOriginChanged();
        }

        public bool _getReversed()
        {
            return this._reversed;
        }

        public void _setReversed(bool value)
        {
            this._reversed = value;
            this._onReversedChanged();
        }

        public double _getMajorUnit()
        {
            return this._majorUnit;
        }

        public void _setMajorUnit(double? value)
        {
            // Because NaN never equals anything, passing NaN always gets past this check, and a
            // null value always differs from the stored double.
            if (this._majorUnit != value)
            {
                if (value == null)
                {
                    this._majorUnit = 0;
                    this._onMajorUnitChanged();
                }
                else if (Functions.TypeOf(value) == "number")
                {
                    // NaN skips the positivity check and is stored as is; zero or a negative unit
                    // throws before anything is stored.
                    if (!Functions.isNaN(value))
                    {
                        if (value <= 0)
                        {
                            throw new AssertError(ErrorCode._YAxisModel__MajorUnit_Exception, new object[] { value });
                        }
                    }
                    this._majorUnit = (double)value;
                    this._onMajorUnitChanged();
                }
            }
        }

        public double _getMinorUnit()
        {
            return this._minorUnit;
        }

        public void _setMinorUnit(double value)
        {
            // Setting NaN always counts as a change, since NaN != NaN is true.
            if (this._minorUnit != value)
            {
                this._minorUnit = value;
                this._onMinorUnitChanged();
            }
        }

        /// <summary>
        /// All change hooks only flag the scale; the actual recalculation is deferred until the
        /// next _refresh.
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

        public double _getActualMajorUnit()
        {
            return this._actualMajorUnit;
        }

        public void _setActualMajorUnit(double value)
        {
            this._actualMajorUnit = value;
        }

        public double _getActualMinorUnit()
        {
            return this._actualMinorUnit;
        }

        public void _setActualMinorUnit(double value)
        {
            this._actualMinorUnit = value;
        }

        /// <summary>
        /// Models are built only when a builder exists, major ticks are present and the cache is
        /// empty; otherwise the cached list is returned as it is.
        /// </summary>
        public List<ITickValueModel> _majorTickValueModels()
        {
            if (this._majorTickValueModelBuilder != null)
            {
                if (this._majorTicks.Count > 0)
                {
                    if (this.___majorTickValueModels.Count <= 0)
                    {
                        // ticks() refreshes the scale before its values are turned into models.
                        foreach (var v in this.ticks())
                        {
                            var model = this._majorTickValueModelBuilder._buildTickValue(v);
                            // Null models are dropped; if every build returns null the cache stays
                            // empty and the next call tries again.
                            if (model != null)
                            {
                                this.___majorTickValueModels.push(model);
                            }
                        }
                        // Conditional formatting runs once per fill, and only if at least one
                        // model was built.
                        if (this.___majorTickValueModels.Count > 0)
                        {
                            this._majorTickValueModelBuilder.applyConditionalFormat();
                        }
                    }
                }
            }
            return this.___majorTickValueModels;
        }

        public List<double> _getMajorTicks()
        {
            return this._majorTicks;
        }

        public void _setMajorTicks(List<double> value)
        {
            this._majorTicks = value;
            // Replacing the ticks discards the old models so they are rebuilt from the new values.
            this.___majorTickValueModels = new List<ITickValueModel>();
        }

        public List<double> _getMinorTicks()
        {
            return this._minorTicks;
        }

        public void _setMinorTicks(List<double> value)
        {
            this._minorTicks = value;
        }

        //endregion

        public _AxisScale(ITickValueModelBuilder majorTickValueModelBuilder)
        {
            this._domain = new List<double?>();
            this._range = new List<double>();
            this._origin = 0;
            this._reversed = false;
            // The dirty flag starts false, so nothing is calculated until a setter marks the scale
            // dirty.
            this._majorUnit = double.NaN;
            this._minorUnit = double.NaN;
            this.___majorTickValueModels = new List<ITickValueModel>();
            this._isDirty = false;
            this._majorTicks = new List<double>();
            this._minorTicks = new List<double>();
            this._actualMajorUnit = 0;
            this._actualMinorUnit = 0;
            this._majorTickValueModelBuilder = majorTickValueModelBuilder;
        }

        //region IAxisScale

        public virtual double _getActualValue(double value)
        {
            // Returns the value unchanged; subclasses may override it to map a value differently.
            return value;
        }

        //endregion

        protected void _dirty()
        {
            this._isDirty = true;
        }

        public void _refresh()
        {
            if (this._isDirty)
            {
                // The flag is cleared before _calculate, so any setter that marks the scale dirty
                // during the calculation leaves the flag set for the following refresh.
                this._isDirty = false;
                this._calculate();
            }
        }
    }
}
