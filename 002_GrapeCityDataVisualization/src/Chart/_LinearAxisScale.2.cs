/*
 * Builds a linear numeric axis: after the base domain is computed, equal bounds are spread apart
 * and the policy object rounds the min and max. `_calculate` then picks major and minor units,
 * turns the bounds into nice values with the policy, and builds both tick lists. `_actualMinValue`
 * and `_actualMaxValue` are written in `_calculate` and read by `_niceMin`/`_niceMax`. That is why
 * `_calculateValueRange` runs last, after they are set. The policy does all unit, rounding, tick
 * and value-range math; this class decides when each call happens and with what inputs.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearAxisScale : _PaddingAxisScale, ILinearAxisScale
    {
        /// <summary>
        /// Target tick count used to derive the automatic major unit; starts at 50.
        /// </summary>
        double? _tickNumber = 50;
        private double _actualMinValue;
        private double _actualMaxValue;

        protected readonly ILinearAxisScalePolicy _policy;

        public _LinearAxisScale(ILinearAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder) : base(majorTickValueModelBuilder)
        {
            _policy = policy;
        }

        public override ValueScaleType type => ValueScaleType.Linear;

        public override double? _getTickNumber()
        {
            return _tickNumber;
        }

        /// <summary>
        /// Acts only when the value changes: null or non-positive values throw, and a valid new
        /// value is stored and marks the scale dirty.
        /// </summary>
        public override void _setTickNumber(double? value)
        {
            var self = this;
            var tickNumber = value;
            var defaultTickNumber = 50;
            if (tickNumber != self._tickNumber)
            {
                if (tickNumber == null || tickNumber <= 0)
                {
                    throw new OptionError(ErrorCode.ErrOption_InvalidValue);
                }
                self._tickNumber = tickNumber;
                if (self._tickNumber == null)
                {
                    self._tickNumber = defaultTickNumber;
                }
                self._dirty();
            }
        }

        protected override void _calculateDomain()
        {
            base._calculateDomain();
            if (!this._fixSameMinMax())
            {
                this._calculateMinMax();
            }
        }

        /// <summary>
        /// Moves equal bounds apart by taking zero in: min=max=-5 gives -5..0, and min=max=5 gives
        /// 0..5. Both of these return false, so policy rounding still runs. Only min=max=0 widens
        /// by the chart margin on each side and returns true, which skips `_calculateMinMax`.
        /// </summary>
        protected virtual bool _fixSameMinMax()
        {
		
            if (this._min == this._max) {
                if (this._min < 0){
                    this._max = 0;
                }else if (this._max > 0) {
                    this._min = 0;
                }else {
                    this._min -= ChartProps.GetMargin();
                    this._max += ChartProps.GetMargin();
                    return true;
                }
            }
            return false;
        }

        protected virtual void _calculateMinMax()
        {
            // The policy returns a nullable range; both ends are read with `.Value`.
            var range = this._policy.calculateMinMax(new double?(this._min), new double?(this._max));
            var _range = range;
            this._min = _range._min.Value;
            this._max = _range._max.Value;
        }

        protected override void _calculateDomainByOrigin()
        {
            // Lets the policy shift the bounds so the axis origin is taken into account.
            var axisRange = this._policy.adjustMinMaxByOrigin(this._min, this._max, this._getOrigin());
            var _axisRange = axisRange;
            this._min = _axisRange._min.Value;
            this._max = _axisRange._max.Value;
        }

        protected void _calculateValueRange()
        {
            this._valueRange = this._policy.calculateValueRange(this._niceMin(), this._niceMax());
        }

        protected override double _niceMin()
        {
            // Uses the base value only when the domain start is a real number and that value lies
            // below the nice min from `_calculate`; otherwise the computed nice min wins.
            var min = this._getDomain().get(0);
            var niceMin = base._niceMin();
            if (min != null)
            {
                if (!Functions.isNaN(min) && niceMin < this._actualMinValue)
                {
                    return niceMin;
                }
            }
            return this._actualMinValue;
        }

        protected override double _niceMax()
        {
            // Mirror of `_niceMin`: takes the base value only when it lies above the nice max from
            // `_calculate`.
            var max = this._getDomain().get(1);
            var niceMax = base._niceMax();
            if (max != null)
            {
                if (!Functions.isNaN(max) && niceMax > this._actualMaxValue)
                {
                    return niceMax;
                }
            }
            return this._actualMaxValue;
        }

        protected override void _calculate()
        {
            base._calculate();
            var actualRange = this._max - this._min;
            var min = this._min;
            var max = this._max;
            // A NaN major unit means no unit was set, so one is derived.
            var isAutoUnit = Functions.isNaN(this._getMajorUnit());
            // A set unit is dropped for the automatic one when it would give over 50 ticks. For a
            // 0..100 range, unit 1 gives ceil(100/1)+1 = 101 ticks and falls back to auto.
            if (!isAutoUnit && this._calculateMajorTicksNumber(actualRange, this._getMajorUnit()) > 10 * 5)
            {
                isAutoUnit = true;
            }
            if (isAutoUnit)
            {
                var majorunit = this._calculateMajorUnit(actualRange, this._tickNumber.Value);
                this._setActualMajorUnit(majorunit);
            }
            else
            {
                // With a set unit the tick count is derived from it: range 100 with unit 10 stores
                // 11.
                this._setTickNumber(this._calculateMajorTicksNumber(actualRange, this._getMajorUnit()));
                this._setActualMajorUnit(this._getMajorUnit());
            }
            // A zero unit is replaced by 1 so tick creation never gets a zero step.
            if (this._getActualMajorUnit() == 0)
            {
                this._setActualMajorUnit(1);
            }
            var isAutoMinorUnit = Functions.isNaN(this._getMinorUnit());
            // Minor units follow the same rule with a limit of 100 ticks; the automatic minor unit
            // is a tenth of the major one.
            if (!isAutoMinorUnit && this._calculateMajorTicksNumber(actualRange, this._getMinorUnit()) > 100)
            {
                isAutoMinorUnit = true;
            }
            if (isAutoMinorUnit)
            {
                this._setActualMinorUnit(this._getActualMajorUnit() / 10);
            }
            else
            {
                this._setActualMinorUnit(this._getMinorUnit());
            }
            this._actualMaxValue = this._createNiceMaxValue(max, this._getActualMajorUnit());
            this._actualMinValue = this._createNiceMinValue(min, this._getActualMajorUnit());
            // Precision is derived from the whole range, not from the unit.
            var precision = this._calculateDecimalPrecision(actualRange);
            var majorTicks = this._createTicks(this._actualMinValue, this._actualMaxValue, this._getActualMajorUnit(), precision);
            // Major ticks are compared by content and replaced only when they differ.
            if (!ArrayHelper.equals(majorTicks, this._getMajorTicks()))
            {
                this._setMajorTicks(majorTicks);
            }
            this._setMinorTicks(this._createTicks(this._actualMinValue, this._actualMaxValue, this._getActualMinorUnit(), precision));
            this._calculateValueRange();
        }

        /// <summary>
        /// Count includes both ends: range 95 with unit 10 gives ceil(9.5)+1 = 11.
        /// </summary>
        private double _calculateMajorTicksNumber(double actualRange, double unitValue)
        {
            return Math.ceil((actualRange / (double)(unitValue))) + 1;
        }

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

        protected virtual List<double> _createTicks(double? min, double? max, double unit, double precision)
        {
            var ticks = new List<double>();
            // Returns an empty list when either bound or either domain end is null or NaN.
            if (min == null || Functions.isNaN(min) || max == null || Functions.isNaN(max))
            {
                return ticks;
            }
            var domain = this._getDomain();
            if (domain.get(0) != null && domain.get(1) != null && !Functions.isNaN(domain.get(0)) && !Functions.isNaN(domain.get(1)))
            {
                ticks = this._policy.calculateTicks(min, max, unit, precision);
            }
            return ticks;
        }

        private double _calculateDecimalPrecision(double actualTickSize)
        {
            // Ranges of zero or less, or NaN, give precision 0.
            if (actualTickSize <= 0 || Functions.isNaN(actualTickSize))
            {
                return 0;
            }
            // Ranges of 1 or more are clamped to 1, so they all give 10^(0-1) = 0.1.
            if (actualTickSize >= 1)
            {
                actualTickSize = 1;
            }
            // One decimal place finer than the range's magnitude: range 0.35 has log10 ≈ -0.46,
            // floor -1, minus 1 gives -2, so precision is 0.01. Rounding to 12 digits strips
            // floating-point noise from the power.
            var floor = Math.floor((Math.log((actualTickSize)) / Math.LN10)) - 1;
            return Functions.round(Math.pow((double)10, (double)(floor)), 12);
        }
    }
}
