/*
 * Validates an optional integer against optional inclusive bounds and substitutes a fallback when
 * the value is missing or out of range. A null input returns the configured default and reports
 * nothing. A value outside the bounds is reported through _processError, then replaced by the
 * violated bound when auto-correct is on, or by the default otherwise. The same bounds also feed
 * the JSON schema description.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _IntegerOrNullValidator : _BaseValidator<int?>, IWithJsonSchemaDescription
    {
        private readonly int? _defaultValue;
        private readonly int? _min;
        private readonly int? _max;
        private bool _autoCorrect;
        public _IntegerOrNullValidator(
            bool strictMode
            , int? defaultValue = null
            , int? min = null
            , int? max = null
            , bool autoCorrect = false
        ) : base(strictMode)
        {
            this._defaultValue = defaultValue;
            this._min = min;
            this._max = max;
            this._autoCorrect = autoCorrect;
        }
        public override int? validate(int? value, string propName, object instance)
        {
            if ((value == null))
            {
                return _defaultValue;
            }
            // A null bound skips its check. For example, with min 0 and max 10, a value of -3 is
            // reported and becomes 0 when auto-correct is on, or the default (possibly null) when
            // it is off. A value of 0 itself passes.
            if ((_min != null) && (value < _min))
            {
                _processError(value, propName, instance, ErrorCode.VALUE_LESS_THAN_MIN, _min);
                return _autoCorrect ? _min : _defaultValue;
            }
            if ((_max != null) && (value > _max))
            {
                _processError(value, propName, instance, ErrorCode.VALUE_GREATER_THAN_MAX, _max);
                return _autoCorrect ? _max : _defaultValue;
            }
            return value;
        }
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaIntegerDescription(_min, _max, _strictMode, false);
        }
    }
}
