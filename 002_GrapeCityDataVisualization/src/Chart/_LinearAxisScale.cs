/*
 * Builds a linear numeric axis: it turns the data domain into an axis minimum and maximum, picks
 * major and minor tick spacing, snaps the ends to nice values and builds the tick lists.
 * _calculateDomain settles ___min and ___max first, with fixed fallback ranges for empty or
 * single-value data. _calculate then reads those bounds to choose units, nice ends and ticks, and
 * finishes by computing the value range. Most numeric rules (bounds, units, nice ends, tick
 * positions, origin adjustment) are delegated to the injected ILinearAxisScalePolicy, while this
 * class decides which inputs to pass and when.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearAxisScale : _PaddingAxisScale, ILinearAxisScale
    {
        /// <summary>
        /// Explicit axis bounds; null means the bound comes from data. If any of these two bounds
        /// or the two use-actual flags is set, _createTicks builds ticks even when the data domain
        /// is missing.
        /// </summary>
        private readonly double? _minValue;
        private readonly double? _maxValue;
        private readonly bool _useActualMin;
        private readonly bool _useActualMax;
        /// <summary>
        /// Target number of major ticks, used when no usable major unit is given; _setTickNumber
        /// keeps it positive and non-null.
        /// </summary>
        private double? _tickNumber;
        /// <summary>
        /// Snapped ends written by _calculate and compared with the base class's values in _niceMin
        /// and _niceMax.
        /// </summary>
        private double _niceMinValue;
        private double _niceMaxValue;
        protected readonly ILinearAxisScalePolicy _policy;

        public _LinearAxisScale(double? minValue, double? maxValue, bool useActualMin, bool useActualMax, ILinearAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder): base(majorTickValueModelBuilder)
        {
            _minValue = minValue;
            _maxValue = maxValue;
            _useActualMin = useActualMin;
            _useActualMax = useActualMax;
            this._policy = policy;
            _tickNumber = 5;
        }
        
        public override ValueScaleType type => ValueScaleType.Linear;

        public override double? _getTickNumber()
        {
            return _tickNumber;
        }

        /// <summary>
        /// An unchanged value returns before _dirty is called. Null resets the count to the default
        /// of 5, and zero or a negative count throws OptionError with LinearAxisScaleError.
        /// </summary>
        public override void _setTickNumber(double? value)
        {
            if (_tickNumber == value)
            {
                return;
            }
            if (value != null)
            {
                if (value <= 0)
                {
                    throw new OptionError(ErrorCode.LinearAxisScaleError);
                }
            }
            _tickNumber = value;
            if (_tickNumber == null)
            {
                _tickNumber = 5;
            }
            _dirty();
        }

        protected override void _calculateDomain()
        {
            var domain = this._getDomain();
            var domainMin = ArrayExtension.@get(domain, 0);
            var domainMax = ArrayExtension.@get(domain, 1);
            // Both ends null, or both NaN, means no data, so a 0..10 range is used. A single null
            // end is copied from the other end, which gives a one-value domain.
            if ((Functions.isNaN(domainMin) && Functions.isNaN(domainMax)) || (domainMin == null && domainMax == null))
            {
                domainMin = 0;
                domainMax = 10;
            }
            else if (domainMin == null)
            {
                domainMin = domainMax;
            }
            else if (domainMax == null)
            {
                domainMax = domainMin;
            }
            double min = (double)domainMin;
            double max = (double)domainMax;
            // A zero-width range is widened toward zero so the axis has length: [7,7] becomes
            // 0..7, [-3,-3] becomes -3..0, and [0,0] becomes -10..10.
            if (min == max)
            {
                if (min < 0)
                {
                    max = 0;
                }
                else if (max > 0)
                {
                    min = 0;
                }
                else
                {
                    min = min - 10;
                    max = max + 10;
                }
            }
            this.___min = min;
            this.___max = max;
            // For empty or all-zero data the policy is skipped, and only the explicit bounds
            // replace the fallback range. Otherwise the policy combines the data range with the
            // bounds and the use-actual flags.
            if (this._isDomainEmptyOrZero())
            {
                if (this._minValue != null)
                {
                    this.___min = (double) this._minValue;
                }
                if (this._maxValue != null)
                {
                    this.___max = (double) this._maxValue;
                }
            }
            else
            {
                this._calculateMinMax();
            }
            // Origin adjustment runs in both branches, after the bounds are settled.
            this._adjustMinMaxByOrigin();
        }

        /// <summary>
        /// Checks the raw domain rather than ___min and ___max, because _calculateDomain has
        /// already widened those. A one-sided domain counts as zero only when its single value is
        /// 0.
        /// </summary>
        private bool _isDomainEmptyOrZero()
        {
            var domain = this._getDomain();
            var domainMin = ArrayExtension.@get(domain, 0);
            var domainMax = ArrayExtension.@get(domain, 1);
            if ((Functions.isNaN(domainMin) && Functions.isNaN(domainMax)) || (domainMin == null && domainMax == null))
            {
                return true;
            }
            else
            {
                if (domainMin == null)
                {
                    domainMin = domainMax;
                }
                else if (domainMax == null)
                {
                    domainMax = domainMin;
                }
                if (domainMin == 0 && domainMax == 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected void _calculateMinMax()
        {
            var dataDomain = this._policy.calculateMinMax(this.___min, this.___max, this._minValue, this._maxValue, this._useActualMin, this._useActualMax);
            this.___max = (double) dataDomain._max;
            this.___min = (double) dataDomain._min;
        }

        private void _adjustMinMaxByOrigin()
        {
            var dataDomain = this._policy.adjustMinMaxByOrigin(this.___min, this.___max, this._getOrigin());
            this.___max = (double) dataDomain._max;
            this.___min = (double) dataDomain._min;
        }

        protected void _calculateValueRange()
        {
            this.___valueRange = this._policy.calculateValueRange(this._niceMin(), this._niceMax());
        }

        /// <summary>
        /// Returns the lower of the base class's nice minimum and _niceMinValue when the domain
        /// minimum is a real number. For a null or NaN domain minimum it returns _niceMinValue as
        /// it is.
        /// </summary>
        protected override double _niceMin()
        {
            double? domainMin = ArrayExtension.@get(_getDomain(), 0);
            double calcMin = base._niceMin();
            if (domainMin != null)
            {
                if (!Functions.isNaN(domainMin))
                {
                    if (calcMin < _niceMinValue)
                    {
                        return calcMin;
                    }
                }
            }
            return _niceMinValue;
        }

        /// <summary>
        /// Mirrors _niceMin: the larger of the two maxima wins, and only a real domain maximum lets
        /// the base value through.
        /// </summary>
        protected override double _niceMax()
        {
            double? domainMax = ArrayExtension.@get(_getDomain(), 1);
            double calcMax = base._niceMax();
            if (domainMax != null)
            {
                if (!Functions.isNaN(domainMax))
                {
                    if (calcMax > _niceMaxValue)
                    {
                        return calcMax;
                    }
                }
            }
            return _niceMaxValue;
        }

        protected override void _calculate()
        {
            // ___min and ___max are read only after base._calculate returns.
            base._calculate();
            double min = this.___min, max = this.___max;
            double numberUnit;
            bool majorUnitUseNaN = false;
            bool minorUnitUseNaN = false;

            var range = max - min;
            var majorUnit = this._getMajorUnit();
            var minorUnit = this._getMinorUnit();

            majorUnitUseNaN = Functions.isNaN(majorUnit);
            // A given major unit is dropped when it would produce more than 200 ticks. For
            // example, range 1000 with unit 1 gives 1001 ticks, so the policy then computes the
            // unit from _tickNumber.
            if (!majorUnitUseNaN && this._getTickCount(range, majorUnit) > 200)
            {
                majorUnitUseNaN = true;
            }
            if (majorUnitUseNaN)
            {
                numberUnit = this._calculateMajorUnit(range, (double)this._tickNumber);
                this._setActualMajorUnit(numberUnit);
            }
            else
            {
                // When the given unit is kept, the tick count is derived from it: range 100 with
                // unit 10 gives ceil(10)+1 = 11. A changed count goes through _setTickNumber and
                // so calls _dirty.
                this._setTickNumber(this._getTickCount(range, majorUnit));
                this._setActualMajorUnit(majorUnit);
            }
            // A zero major unit cannot space ticks, so 10 is used instead.
            if (this._getActualMajorUnit() == 0)
            {
                this._setActualMajorUnit(10);
            }

            minorUnitUseNaN = Functions.isNaN(minorUnit);
            // Minor units follow the same rule with a 10000-tick limit. The fallback is a tenth of
            // the actual major unit, for example 0.5 for a major unit of 5.
            if (!minorUnitUseNaN && this._getTickCount(range, minorUnit) > 10000)
            {
                minorUnitUseNaN = true;
            }
            if (minorUnitUseNaN)
            {
                this._setActualMinorUnit(this._getActualMajorUnit() / 10);
            }
            else
            {
                this._setActualMinorUnit(minorUnit);
            }
            // The nice ends are snapped with the actual major unit, so they must be set after it.
            // Minor ticks reuse the same nice ends.
            this._niceMaxValue = this._createNiceMaxValue(max, this._getActualMajorUnit());
            this._niceMinValue = this._createNiceMinValue(min, this._getActualMajorUnit());
            var extraValue = this._getTickPrecision(range);
            var majorTicks = this._createTicks(this._niceMinValue, this._niceMaxValue, this._getActualMajorUnit(), extraValue);
            // Major ticks are replaced only when the helper reports that they differ from the
            // current list; minor ticks are always replaced.
            if (!_NativeMethodHelper2.arrayEqualsWithoutLength(majorTicks, this._getMajorTicks()))
            {
                this._setMajorTicks(majorTicks);
            }
            this._setMinorTicks(this._createTicks(this._niceMinValue, this._niceMaxValue, this._getActualMinorUnit(), extraValue));
            // Must run last, because _niceMin and _niceMax read the _niceMinValue and
            // _niceMaxValue set above.
            this._calculateValueRange();
        }

        /// <summary>
        /// Counts both ends: range 95 with unit 10 gives ceil(9.5)+1 = 11.
        /// </summary>
        private double _getTickCount(double range, double unit) {
            return Math.ceil(range / unit) + 1;
        }

        /// <summary>
        /// Overridable hooks for choosing the unit and the nice ends; by default each forwards to
        /// the policy.
        /// </summary>
        protected virtual double _calculateMajorUnit(double actualRange, double tickNumber)
        {
            return this._policy.calculateMajorUnit(actualRange, tickNumber);
        }

        protected virtual double _createNiceMinValue(double minValue, double unit)
        {
            return this._policy.calculateNiceMin(minValue, unit);
        }

        protected virtual double _createNiceMaxValue(double maxValue, double unit)
        {
            return this._policy.calculateNiceMax(maxValue, unit);
        }

        /// <summary>
        /// Returns an empty list for a null or NaN bound. With no explicit bound and neither
        /// use-actual flag set, ticks are produced only when both ends of the raw domain are real
        /// numbers, so an empty data domain yields no ticks.
        /// </summary>
        protected List<double> _createTicks(double? min, double? max, double unit, double precision)
        {
            var result = new List<double>();
            if (min == null || Functions.isNaN(min) || max == null || Functions.isNaN(max))
            {
                return result;
            }
            if (this._minValue != null || this._maxValue != null || this._useActualMin || this._useActualMax)
            {
                result = _policy.calculateTicks(min, max, unit, precision);
            }
            else
            {
                var domain = this._getDomain();
                if (ArrayExtension.@get(domain, 0) != null && ArrayExtension.@get(domain, 1) != null)
                {
                    if (!Functions.isNaN(ArrayExtension.@get(domain, 0)) && !Functions.isNaN(ArrayExtension.@get(domain, 1)))
                    {
                        result = _policy.calculateTicks(min, max, unit, precision);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a step one decade below the range's leading digit, with the range capped at 1. A
        /// range of 0.5 gives floor(log10 0.5)-1 = -2, so 0.01. Any range of 1 or more gives 0.1,
        /// and a zero, negative or NaN range gives 0.
        /// </summary>
        private double _getTickPrecision(double range) {
            if (range <= 0 || Functions.isNaN(range)) 
            {
                return 0;
            }
            if (range >= 1) {
                range = 1;
            }
            double exponent = Math.floor(Math.log(range) / Math.LN10) - 1;
            var step = Math.pow(10, exponent);
            return Math.min(step, 13);
        }

    }
}
