/*
 * Wraps the nullable integer validator for non-nullable values, building it with the same settings
 * so that bounds, error reporting and schema all come from one place.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _IntegerValidator : _BaseValidator<int>, IWithJsonSchemaDescription
    {
        private _IntegerOrNullValidator _integerOrNullValidator;
        public _IntegerValidator(
            bool strictMode
            , int? defaultValue = null
            , int? min = null
            , int? max = null
            , bool autoCorrect = false
        ) : base(strictMode)
        {
            this._integerOrNullValidator = new _IntegerOrNullValidator(strictMode, defaultValue, min, max, autoCorrect);
        }
        public override int validate(int value, string propName, object instance)
        {
            // When an out-of-range value meets auto-correct off and no default, the inner result
            // is null, and .Value then throws InvalidOperationException.
            return this._integerOrNullValidator.validate(value, propName, instance).Value;
        }
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return this._integerOrNullValidator._getJsonSchemaDescription();
        }
    }
}
