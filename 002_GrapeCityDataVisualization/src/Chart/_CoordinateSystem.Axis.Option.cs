/*
 * Generates evenly spaced numeric ticks that cover a value range, as for an axis. The constructor
 * checks the range and count, and _ticks computes the list on its first call and caches it. The
 * step is either a unit given through _setUnit or one derived from the range divided by count and
 * rounded to 1, 2, 5 or 10 times a power of ten. Tick values are rounded to the unit's decimal
 * places at every step, which keeps floating-point drift out of the sequence.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberTicksGenerator
    {
        private readonly double _a_minimum;
        private readonly double _a_maximum;
        private readonly double _a_count;
        private double? _unit;
        /// <summary>
        /// Filled by the first _ticks call and reused afterwards, so _setUnit only affects the
        /// ticks when called before that first call.
        /// </summary>
        private List<double> _ticksCache;

        public double? _getUnit()
        {
            return this._unit;
        }

        public void _setUnit(double? value)
        {
            this._unit = value;
        }

        public List<double> _ticks()
        {
            if (this._ticksCache == null)
            {
                this._ticksCache = this._calculateTicks(this._minimum(), this._maximum());
            }

            return this._ticksCache;
        }

        private readonly static double _sqrt50 = Math.sqrt(50);
        private readonly static double _sqrt10 = Math.sqrt(10);
        private readonly static double _sqrt2 = Math.sqrt(2);

        protected double _minimum()
        {
            return this._a_minimum;
        }

        protected double _maximum()
        {
            return this._a_maximum;
        }

        protected double _count()
        {
            return this._a_count;
        }

        /// <summary>
        /// Throws AssertError when maximum is below minimum or count is not positive; equal minimum
        /// and maximum are allowed and give a single tick.
        /// </summary>
        public _NumberTicksGenerator(double minimum, double maximum, double count)
        {
            if (maximum < minimum)
            {
                throw new AssertError(ErrorCode.NumberTicksGenerator_ConstructObjectError_Option_EC0001_2, maximum, minimum);
            }
            if (count <= 0)
            {
                throw new AssertError(ErrorCode.NumberTicksGenerator_ConstructObjectError_Option_EC0002_1, count);
            }

            this._a_minimum = minimum;
            this._a_maximum = maximum;
            this._a_count = count;
        }

        /// <summary>
        /// Counts the decimal places needed to write value exactly. It scales by 10 while the value
        /// lies between 0 and 1, or while it still has a fraction after rounding to 10 decimals;
        /// the 15-step cap applies only to the second test, because &amp;&amp; binds tighter than
        /// ||. For 0.25 it goes to 2.5 and then 25, giving 2; for 10 it gives 0.
        /// </summary>
        private double _determinePreDigitalizationCount(double value)
        {
            if (value == 0)
            {
                return 0;
            }

            var digitCount = 0;
            while (0 < value && value < 1 || this._preDigitalize(value, 10) % 1 != 0 && digitCount < 15)
            {
                value *= 10;
                ++digitCount;
            }
            return digitCount;
        }

        protected List<double> _calculateTicks(double minimum, double maximum)
        {
            // Structure:
            //      START(including START) --------------------(Algorithm determines this range) --------------------> END(including END)
            //      minimum                                                                                           maximum
            //

            var result = new List<double>();

            // A zero-width range skips the unit calculation, which would otherwise take the
            // logarithm of a zero step.
            if (minimum == maximum)
            {
                result.push(minimum);
            }
            else
            {
                var unit = this._unit;
                if (unit == null)
                {
                    // algorithm with count, so the "count" can be combined with "unit" so the algorithm is flexible
                    unit = this._calculateUnit(minimum, maximum, this._count());
                }

                // this function, preDigitalizationCount, to avoid the precision issue such as 0.30000000000000004 - 0.1 = 0.19999999999999998
                var preDigitalizationCount = this._determinePreDigitalizationCount(unit.Value);

                // recalculate # full unit
                var start = Math.floor(minimum / unit.Value) * unit.Value;
                // Start rounds down and end rounds up, so whole units cover the range on both
                // sides and the ticks include minimum and maximum.
                var end = Math.ceil(maximum / unit.Value) * unit.Value;

                // With minimum 3, maximum 47 and count 5 the unit is 10 and the digit count is 0,
                // so start is 0, end is 50 and the loop yields 0, 10, 20, 30, 40 and 50.
                var numberOfDigitalizationUnit = this._preDigitalize(start, preDigitalizationCount);
                unit = this._preDigitalize(unit.Value, preDigitalizationCount);

                // Each sum is rounded back to the unit's decimal places before the next
                // comparison, so repeated additions of a step such as 0.1 stay on exact values and
                // the end tick is not lost to a tiny overshoot.
                while (numberOfDigitalizationUnit <= this._preDigitalize(end, preDigitalizationCount))
                {
                    result.push(numberOfDigitalizationUnit);
                    numberOfDigitalizationUnit = this._preDigitalize(numberOfDigitalizationUnit + unit.Value, preDigitalizationCount);
                }

            }

            return result;
        }

        /// <summary>
        /// Rounds value to digitCount decimals by formatting it with toFixed and parsing the text
        /// back into a number.
        /// </summary>
        private double _preDigitalize(double value, double digitCount)
        {
            return Functions.parseFloat(NumberExtension.toFixed(value, digitCount));
        }

        /// <summary>
        /// Splits the range into count steps and rounds the step to a round value. Error is the
        /// step's leading factor in the range 1 to 10, and the square-root thresholds pick 1, 2, 5
        /// or 10 times that power of ten. For a step of 8.8 the power is 0 and 8.8 is at least the
        /// square root of 50, giving 10. For a step of 0.3 the power is -1 and 3 lies between the
        /// roots of 2 and 10, giving 0.2.
        /// </summary>
        private double _calculateUnit(double minimum, double maximum, double count)
        {
            if (maximum < minimum)
            {
                throw new AssertError(ErrorCode.NumberTicksGenerator_ConstructObjectError_Option_EC0001_2, maximum, minimum);
            }
            if (count <= 0)
            {
                throw new AssertError(ErrorCode.NumberTicksGenerator_ConstructObjectError_Option_EC0002_1, count);
            }

            var step = (maximum - minimum) / count;
            var power = Math.floor(Math.log(step) / Math.LN10);
            var error = step / Math.pow(10, power);
            var e10 = Math.pow(10, power);

            // 范围较大，倍数梯度可以远离10，使用10以外的因数*10使得unit变大
            if (error >= _NumberTicksGenerator._sqrt50)
            {
                e10 *= 10;
            }
            // 范围不大，倍数梯度靠近10，使用10的因数*5或者*2使得unit变小
            else if (error >= _NumberTicksGenerator._sqrt10)
            {
                e10 *= 5;
            }
            else if (error >= _NumberTicksGenerator._sqrt2)
            {
                e10 *= 2;
            }

            return e10;
        }
    }


}
