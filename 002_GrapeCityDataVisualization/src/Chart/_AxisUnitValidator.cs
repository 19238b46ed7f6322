/*
 * Accepts an axis unit only when it is a number strictly greater than zero, and lets null through
 * as null. NaN, zero and negative values are all reported with OptionSection_07 and cleared. The
 * JSON schema description states the same exclusive lower bound of 0.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using static GrapeCity.DataVisualization.TypeScript.Functions;

    public class _AxisUnitValidator : _BaseValidator<double?>, IWithJsonSchemaDescription
    {
        public _AxisUnitValidator(bool strictMode)
            : base(strictMode)
        {
        }

        public override double? validate(double? value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (!isNaN(value))
            {
                double? unit = value;
                double thresh = 0;
                if (unit > thresh)
                {
                    return value;
                }
            }
            this._processError(value, propName, instance, ErrorCode.OptionSection_07);

            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaNumberDescription(min: 0, exclusiveMin: true);
        }
    }
}
