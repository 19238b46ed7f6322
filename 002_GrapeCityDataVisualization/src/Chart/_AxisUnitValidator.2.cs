/*
 * Accepts an axis unit only when it is a positive, non-NaN number. It describes that rule as a
 * JSON schema number with an exclusive minimum of 0.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisUnitValidator : _BaseValidator<double?>, IWithJsonSchemaDescription
    {
        public _AxisUnitValidator(bool strictMode) : base(strictMode)
        {
        }

        public override double? validate(double? value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            // NaN, zero and negatives all fall through to the same greater-than-zero error. For
            // example, 0 or -2 yields null, while 0.5 is returned unchanged.
            if (!Functions.isNaN(value))
            {
                if (value.GetValueOrDefault() > 0)
                {
                    return value;
                }
            }

            this._processError(value, propName, instance, ErrorCode.valueMustBeGreaterThanZero);
            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaNumberDescription(minimum: 0, null, exclusiveMinimum: true, exclusiveMaximum: false);
        }
    }
}
