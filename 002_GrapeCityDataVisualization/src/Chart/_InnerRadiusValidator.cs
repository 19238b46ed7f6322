/*
 * Accepts an inner radius only as a non-NaN number from 0 to 1 inclusive, the same range the
 * published JSON schema description states. Null passes through untouched.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Diagnostics.CodeAnalysis;

namespace GrapeCity.DataVisualization.Chart
{
    public class _InnerRadiusValidator : _BaseValidator<double?>, IWithJsonSchemaDescription
    {
        public _InnerRadiusValidator(bool strictMode) : base(strictMode)
        {
        }

        public override double? validate(double? value, string propName, object instance)
        {
            if (value != null)
            {
                if (value != null)
                {
                    if (!Functions.isNaN(value))
                    {
                        // For example, 0, 0.5 and 1 are returned unchanged. Values such as 1.2,
                        // -0.1 or NaN fall through, are reported and become null.
                        if (0 <= value && value <= 1)
                        {
                            return value;
                        }
                    }
                }

                this._processError(value, propName, instance, ErrorCode.expectedAnInstanceOfOneOf);
                return null;
            }
            return value;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaNumberDescription(min: 0, max: 1, exclusiveMin: false, exclusiveMax: false);
        }
    }
}
