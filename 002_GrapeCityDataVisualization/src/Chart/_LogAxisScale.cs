/*
 * Maps positive data values onto a logarithmic axis position between _start() and _end().
 * _calculateDomain fills gaps in the domain bounds and then passes them through the policy twice:
 * first for custom limits, then for origin adjustment. _calculate reads the resulting ___min and
 * ___max to build nice bounds, then major and minor ticks, and finally ___valueRange. value()
 * refreshes first and projects through that range. All rounding, tick generation and range rules
 * come from the injected ILogAxisScalePolicy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    public class _LogAxisScale : _PaddingAxisScale, ILogAxisScale, IAxisScale
    {

        /// <summary>
        /// User-fixed bounds. When set, the matching nice bound is left unrounded, and both are
        /// handed to calculateCustomMinMax.
        /// </summary>
        private readonly double? __minValue;
        private readonly double? __maxValue;
        protected readonly double _logBase;
        protected readonly ILogAxisScalePolicy _policy;

        public _LogAxisScale(double logBase,
            double? minValue,
            double? maxValue,
            ILogAxisScalePolicy policy,
            ITickValueModelBuilder majorTickValueModelBuilder) : base(majorTickValueModelBuilder)
        {
            this.__minValue = minValue;
            this.__maxValue = maxValue;

            // Default tick count of 12, which _setTickNumber also restores when given null.
            this.__tickNumber = 12;

            // A base of 1 has a zero logarithm and cannot scale anything, so it is rejected here
            // rather than failing later.
            if (logBase == 1)
            {
                throw new AssertError(ErrorCode.InvalidLogBase, logBase);
            }

            _logBase = logBase;
            _policy = policy;
        }

        public override ValueScaleType type => ValueScaleType.Logarithmic;

        #region tickNumber
        
        private double? __tickNumber;
        public override double? _getTickNumber()
        {
            return this.__tickNumber;
        }

        public override void _setTickNumber(double? value)
        {
            // Only a real change marks the scale dirty. Passing null while the count is 12 still
            // counts as a change, because null differs from 12 before the reset.
            if (this.__tickNumber != value)
            {
                this.__tickNumber = value;
                if (!this.__tickNumber.HasValue)
                {
                    this.__tickNumber = 12;
                }
                this._dirty();
            }
        }

        #endregion

        #region 计算Nice最大最小值

        private double __niceMinValue;
        protected override double _niceMin()
        {
            // The base class's nice min replaces the stored one only when the domain has a usable
            // lower bound and the base value is both lower and positive. This keeps a log axis
            // from starting at zero or below.
            var niceMinValueInDomain = ArrayExtension.get(this._getDomain(), 0);

            var niceMinValue = base._niceMin();

            if (niceMinValueInDomain.HasValue
                && !Functions.isNaN(niceMinValueInDomain)
            )
            {
                if (niceMinValue < this.__niceMinValue && niceMinValue > 0)
                {
                    return niceMinValue;
                }
            }

            return this.__niceMinValue;
        }

        private double __niceMaxValue;
        protected override double _niceMax()
        {
            // Mirrors _niceMin: a larger base-class nice max wins, but only when the domain has a
            // usable upper bound.
            var niceMaxValueInDomain = ArrayExtension.get(this._getDomain(), 1);

            var niceMaxValue = base._niceMax();

            if (niceMaxValueInDomain.HasValue
                && !Functions.isNaN(niceMaxValueInDomain)
            )
            {
                if (niceMaxValue > this.__niceMaxValue)
                {
                    return niceMaxValue;
                }
            }

            return this.__niceMaxValue;
        }

        #endregion

        #region 计算Value

        public override double? value(double? domainValue)
        {
            // Zero, negative, NaN and missing values have no logarithm, so they map to null.
            if (!domainValue.HasValue || Functions.isNaN(domainValue) || domainValue <= 0)
            {
                return default;
            }

            // Brings ___valueRange and the start and end positions up to date before they are
            // read.
            this._refresh();

            double value = domainValue.Value;
            double min = this.___valueRange._min.Value;
            double max = this.___valueRange._max.Value;
            double start = this._start();
            double end = this._end();

            // >1
            if (this._logBase > 1)
            {
                var logBase = Math.log(max / min);
                if (logBase == 0)
                {
                    return default;
                }
                return Math.log(value / min) / logBase *
                    (end - start) + start;
            }

            // 0.x - 1
            if (this._logBase < 1)
            {
                var logBase = Math.log(min / max);
                if (logBase == 0)
                {
                    return default;
                }
                return Math.log(value / max) / logBase *
                    (end - start) + start;
            }

            // Only reached when _logBase is NaN, since a base of 1 is rejected by the constructor.
            return default;
        }

        #endregion



        #region 计算MinMax和Domain

        protected override void _calculateDomain()
        {
            var minMaxValues = this._getDomain();

            var minValue = ArrayExtension.get(minMaxValues, 0);
            var maxValue = ArrayExtension.get(minMaxValues, 1);

            // When both bounds are missing or both are NaN, the domain collapses to 0..0. When
            // only one is missing, it copies the other.
            if (Functions.isNaN(minValue) && Functions.isNaN(maxValue)
                || !minValue.HasValue && !maxValue.HasValue)
            {
                maxValue = 0;
                minValue = maxValue;
            }
            else if (!minValue.HasValue)
            {
                minValue = maxValue;
            }
            else if (!maxValue.HasValue)
            {
                maxValue = minValue;
            }

            this.___min = minValue.Value;

            this.___max = maxValue.Value;

            // Custom limits are applied before the origin adjustment, so the origin acts on the
            // user-clamped range.
            this._calculateMinMax();

            this.__adjustMinMaxByOrigin();
        }

        protected void _calculateMinMax()
        {
            var __policy = this._policy.calculateCustomMinMax(this.___min, this.___max, this.__minValue, this.__maxValue);
            this.___min = __policy._min.Value;
            this.___max = __policy._max.Value;
        }

        private void __adjustMinMaxByOrigin()
        {
            var __policy = this._policy.adjustMinMaxByOrigin(this.___min, this.___max, this._getOrigin());

            this.___min = __policy._min.Value;
            this.___max = __policy._max.Value;
        }

        #endregion

        #region 计算GridLine、MajorUnit等

        protected void _calculateValueRange()
        {
            // Reads the nice bounds, so it runs only after _calculate has rebuilt them.
            var niceMin = this._niceMin();
            var niceMax = this._niceMax();
            this.___valueRange = this._policy.calculateValueRange(niceMin, niceMax);
        }

        protected override void _calculate()
        {
            base._calculate();

            // New nice bounds are built only for a positive base. Otherwise the fields keep
            // whatever values they already held.
            if (this._logBase > 0)
            {
                this.__niceMaxValue = this._createNiceMaxValue(this.___max);
                this.__niceMinValue = this._createNiceMinValue(this.___min);

                // A nice min of 1 keeps the logarithm defined. A max below the min is pushed just
                // above it, e.g. min 1 and max 0.5 become 1 and 2.
                if (this.__niceMinValue <= 0 || Functions.isNaN(this.__niceMinValue))
                {
                    this.__niceMinValue = 1;
                }

                if (Functions.isNaN(this.__niceMaxValue))
                {
                    this.__niceMaxValue = this.___max;
                }

                if (this.__niceMaxValue < this.__niceMinValue)
                {
                    this.__niceMaxValue = this.__niceMinValue + 1;
                }
            }

            var newMajorTicks = this.__generateMajorTicks(this.__niceMinValue, this.__niceMaxValue, this._getMajorUnit());
            // Major ticks are replaced only when their contents differ from the current list,
            // while minor ticks are always set.
            if (!_NativeMethodHelper2.arrayEqualsWithoutLength(newMajorTicks, this._getMajorTicks()))
            {
                this._setMajorTicks(newMajorTicks);
            }

            var newMinorTicks = this.__generateMinorTicks(this.__niceMinValue, this.__niceMaxValue, this._getMinorUnit());
            this._setMinorTicks(newMinorTicks);

            this._calculateValueRange();
        }

        protected double _createNiceMinValue(double minValue)
        {
            // An explicit user minimum is kept exactly, with no rounding by the policy.
            if (this.__minValue.HasValue)
            {
                return minValue;
            }

            return this._policy.calculateNiceMin(minValue, this._logBase).Value;
        }

        protected double _createNiceMaxValue(double maxValue)
        {
            if (this.__maxValue.HasValue)
            {
                return maxValue;
            }

            return this._policy.calculateNiceMax(maxValue, this._logBase).Value;
        }

        private System.Collections.Generic.List<double> __generateMajorTicks(double niceMin, double niceMax, double majorUnit)
        {
            return this._policy.generateMajorTicks(niceMin, niceMax, this._logBase, majorUnit);
        }

        private System.Collections.Generic.List<double> __generateMinorTicks(double niceMin, double niceMax, double minorUnit)
        {
            return this._policy.generateMinorTicks(niceMin, niceMax, this._logBase, minorUnit);
        }

        #endregion

    }
}
