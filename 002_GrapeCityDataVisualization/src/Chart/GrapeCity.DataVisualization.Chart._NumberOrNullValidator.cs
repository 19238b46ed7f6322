/*
 * Validates an optional number against NaN, an integer rule, and optional lower and upper bounds
 * that may each be inclusive or exclusive. Each failed check reports through _processError with
 * its own error code. The result then becomes null, except that an out-of-range value is replaced
 * by the bound when auto-correction is on. The same settings also produce a JSON schema
 * description, as an integer or a number.
 */
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberOrNullValidator : _BaseValidator<double?>, IWithJsonSchemaDescription
    {
        private readonly double? _min;

        private readonly double? _max;

        /// <summary>
        /// When true, a value past a bound is replaced by that bound after the error is reported,
        /// instead of being dropped.
        /// </summary>
        private readonly bool _autoCorrect;

        private readonly bool _isInteger;

        /// <summary>
        /// When true, the minimum itself is rejected (exclusive bound); when false, the minimum is
        /// allowed.
        /// </summary>
        private readonly bool _openMin;

        /// <summary>
        /// When true, the maximum itself is rejected (exclusive bound); when false, the maximum is
        /// allowed.
        /// </summary>
        private readonly bool _openMax;

        public _NumberOrNullValidator(bool strictMode, double? min = null, double? max = null, bool autoCorrect = false, bool isInteger = false, bool openMin = false, bool openMax = false) : base(strictMode)
        {
            this._min = min;
            this._max = max;
            this._autoCorrect = autoCorrect;
            this._isInteger = isInteger;
            this._openMin = openMin;
            this._openMax = openMax;
        }

        public override double? validate(double? value, string propName, object instance)
        {
            // A null input passes through as null and reports no error.
            if (!(value is double val))
            {
                return null;
            }
            // NaN is rejected before any other check and is never auto-corrected.
            if (Functions.isNaN(val))
            {
                this._processError<double?>(value, propName, instance, ErrorCode._800324, value);
                return null;
            }
            if (this._isInteger)
            {
                // A non-integer is never rounded; autoCorrect does not apply to this check.
                if (!_Utility._isInteger((double)value))
                {
                    this._processError<double?>(value, propName, instance, ErrorCode._800321);
                    return null;
                }
            }
            if (this._min != null)
            {
                // Example: with min 0, the value -1 fails either way, while 0 fails only when
                // openMin is true.
                bool belowMin = this._openMin ? value <= this._min : value < this._min;
                if (belowMin)
                {
                    if (this._openMin)
                    {
                        this._processError<double?>(value, propName, instance, ErrorCode._800327, this._min);
                    }
                    else
                    {
                        this._processError<double?>(value, propName, instance, ErrorCode._800325, this._min);
                    }
                    if (this._autoCorrect)
                    {
                        value = this._min;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            if (this._max != null)
            {
                // A value already clamped to the minimum is checked again here. If min is above
                // max and autoCorrect is on, the result ends up as max.
                bool aboveMax = this._openMax ? value >= this._max : value > this._max;
                if (aboveMax)
                {
                    if (this._openMax)
                    {
                        this._processError<double?>(value, propName, instance, ErrorCode._800326, this._max);
                    }
                    else
                    {
                        this._processError<double?>(value, propName, instance, ErrorCode._800323, this._max);
                    }
                    if (this._autoCorrect)
                    {
                        value = this._max;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return value;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (this._isInteger)
            {
                // Integer bounds are cast to int, which drops any fractional part: a minimum of
                // 1.5 is described as 1.
                return new _JsonSchemaIntegerDescription(this._min != null ? new int?((int)this._min.Value) : null, this._max != null ? new int?((int)this._max.Value) : null, this._openMin, this._openMax);
            }
            return new _JsonSchemaNumberDescription(this._min, this._max, this._openMin, this._openMax);
        }
    }
}
