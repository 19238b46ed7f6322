
/*
 * Checks that a coordinate value string can be built into a coordinate expression, reporting
 * invalid text through the base validator's error handling.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CoordinateValueValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        public _CoordinateValueValidator(bool strictMode = true) : base(strictMode) { }

        public override string validate(string value, string propName, object instance)
        {
            // A null value counts as absent: it returns null and reports no error.
            if (value == null)
            {
                return null;
            }

            if (_Utility._isNullOrEmptyString(value))
            {
                this._processError(value, propName, instance, ErrorCode._Common_ValueIsInvalid);
                return null;
            }

            // Any non-empty text that the default builder can't turn into an expression is
            // reported as invalid and yields null. Otherwise the original string is returned.
            if (_CoordinateValueExpressionBuilder._defaultBuilder._build(value) == null)
            {
                this._processError(value, propName, instance, ErrorCode._Common_ValueIsInvalid);
                return null;
            }

            return value;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription("");
        }
    }
}
