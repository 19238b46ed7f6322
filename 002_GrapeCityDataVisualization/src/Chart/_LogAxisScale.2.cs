/*
 * Maps positive data values onto a logarithmic axis and builds its ticks. _calculate runs the base
 * calculation, asks the policy for nice bounds in the log base, clamps them, regenerates major and
 * minor ticks between them and stores the value range last. value() then refreshes and places a
 * domain value in proportion to its logarithm within that range. The policy supplies all bound,
 * tick and range arithmetic, while this class sequences the calls and guards degenerate results.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LogAxisScale : _PaddingAxisScale, ILogAxisScale
    {
        /// <summary>
        /// Defaults to 29, and setting null restores 29.
        /// </summary>
        private double? _TickNumber;
        private double _niceMinValue;
        private double _niceMaxValue;

        public _LogAxisScale(double logBase, ILogAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder)
            : base(majorTickValueModelBuilder)
        {
            this._TickNumber = 29;
            // Only a base of exactly 1 is rejected here; zero, negative or NaN bases pass.
            if (logBase == 1)
                throw new AssertError(ErrorCode.InvalidLogBase, logBase);

            this._logBase = logBase;
            this._policy = policy;
        }

        protected override double _niceMin()
        {
            var userMin = ArrayExtension.get(this._getDomain(), 0);
            double min = base._niceMin();
            // With a user minimum, the base minimum wins only if positive and below the nice
            // minimum: nice 10 and base 5 gives 5, while base 0 gives 10.
            if (userMin != null && !Functions.isNaN(userMin))
                if (min > 0 && min < this._niceMinValue)
                {
                    return min;
                }
            return this._niceMinValue;
        }

        protected override double _niceMax()
        {
            var userMax = ArrayExtension.get(this._getDomain(), 1);
            double max = base._niceMax();
            // Unlike the minimum, there is no positivity check; a larger base maximum simply wins.
            if (userMax != null && !Functions.isNaN(userMax))
                if (max > this._niceMaxValue)
                {
                    return max;
                }
            return this._niceMaxValue;
        }

        public override double? value(double? domainValue)
        {
            // Zero, negative, null and NaN values have no logarithm, so they map to null.
            if (domainValue == null || Functions.isNaN(domainValue) || domainValue <= 0)
                return null;

            this._refresh();

            double domainNumber = domainValue.Value;
            double start = this._start(), end = this._end();
            var domain = this.___valueRange;
            double domainMax = (double)domain._max;
            double domainMin = (double)domain._min;
            if (this._logBase > 1)
            {
                // The logarithm's base cancels in this ratio. With min 1, max 100, start 0 and end
                // 200, the value 10 gives log(10)/log(100) = 0.5, so 100.
                double range = Math.log(domainMax / domainMin);
                if (range == 0)
                    return null;
                return Math.log(domainNumber / domainMin) / range * (end - start) + start;
            }
            if (this._logBase < 1)
            {
                // For bases below 1 the direction flips: the maximum maps to start and the minimum
                // to end.
                double range = Math.log(domainMin / domainMax);
                if (range == 0)
                    return null;
                return Math.log(domainNumber / domainMax) / range * (end - start) + start;
            }
            // Reached only when the base is NaN, since 1 is rejected in the constructor.
            return null;
        }

        protected override void _calculateDomain()
        {
            base._calculateDomain();
            // The policy adjusts the min and max only after the base class has produced them.
            this._calculateMinMax();
        }

        protected virtual void _calculateMinMax()
        {
            var domain = this._policy.calculateMinMax(this.___min, this.___max);
            this.___max = (double)domain._max;
            this.___min = (double)domain._min;
        }

        protected override void _calculateDomainByOrigin()
        {
            var domain = this._policy.adjustMinMaxByOrigin(this.___min, this.___max, this._getOrigin());
            this.___max = (double)domain._max;
            this.___min = (double)domain._min;
        }

        protected void _calculateValueRange()
        {
            this.___valueRange = this._policy.calculateValueRange(this._niceMin(), this._niceMax());
        }

        protected override void _calculate()
        {
            base._calculate();
            // For a nonpositive base, the nice values are not recomputed and keep their previous
            // values, initially 0.
            if (this._logBase > 0)
            {
                this._niceMaxValue = this._createNiceMaxValue(this.___max);
                this._niceMinValue = this._createNiceMinValue(this.___min);

                if (this._niceMinValue <= 0 || Functions.isNaN(this._niceMinValue))
                {
                    // Forces a positive lower bound so the logarithms in value() stay defined.
                    this._niceMinValue = 1;
                }

                if (Functions.isNaN(this._niceMaxValue))
                {
                    this._niceMaxValue = this.___max;
                }

                if (this._niceMaxValue < this._niceMinValue)
                {
                    // Keeps the maximum strictly above the minimum, e.g. min 10 and max 5 becomes
                    // max 11.
                    this._niceMaxValue = this._niceMinValue + 1;
                }
            }
            var __majorTicks = this._generateMajorTicksInternal(this._niceMinValue, this._niceMaxValue, this._getMajorUnit());
            // Major ticks are replaced only when they differ, while minor ticks are always reset.
            if (!CArray.isEqual(__majorTicks, this._getMajorTicks()))
            {
                this._setMajorTicks(__majorTicks);
            }
            var __minorTicks = this._generateMinorTicksInternal(this._niceMinValue, this._niceMaxValue, this._getMinorUnit());
            this._setMinorTicks(__minorTicks);
            // Must come last, because _niceMin and _niceMax read the nice values just set above.
            this._calculateValueRange();
        }

        protected virtual double _createNiceMinValue(double minValue)
        {
            return (double)this._policy.calculateNiceMin(minValue, this._logBase);
        }

        protected virtual double _createNiceMaxValue(double maxValue)
        {
            return (double)this._policy.calculateNiceMax(maxValue, this._logBase);
        }

        private List<double> _generateMajorTicksInternal(double min, double max, double unit)
        {
            return this._policy.generateMajorTicks(min, max, this._logBase, unit);
        }

        private List<double> _generateMinorTicksInternal(double min, double max, double unit)
        {
            return this._policy.generateMinorTicks(min, max, this._logBase, unit);
        }
        public override ValueScaleType type
        {
            get
            {
                return ValueScaleType.logarithm;
            }
        }

        public override double? _getTickNumber()
        {
            return this._TickNumber;
        }

        public override void _setTickNumber(double? value)
        {
            // Marks the scale dirty only on a real change, so an equal value triggers no
            // recalculation.
            if (this._TickNumber != value)
            {
                this._TickNumber = value;
                if (this._TickNumber == null)
                {
                    this._TickNumber = 29;
                }
                this._dirty();
            }
        }

        protected readonly double _logBase;
        protected readonly ILogAxisScalePolicy _policy;
    }
}
