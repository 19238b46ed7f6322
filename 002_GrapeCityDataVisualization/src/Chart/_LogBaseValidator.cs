/*
 * Accepts a logarithm base only if it is a number greater than zero and not equal to one. A null
 * value returns null silently, and anything else is reported as an invalid log base and becomes
 * null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LogBaseValidator : _BaseValidator<double?>, IWithJsonSchemaDescription
    {
        public _LogBaseValidator(bool strictMode) : base(strictMode) { }
        public override double? validate(double? value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }
            if (value != null)
            {
                if (!Functions.isNaN(value))
                {
                    // For example, 0.5 and 10 pass, while 1, 0 and -2 are rejected.
                    if (value > 0 && value != 1)
                    {
                        return value;
                    }
                }
            }
            _processError(value, propName, instance, ErrorCode.INVALID_LOG_BASE);
            return null;
        }
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            // The schema gives the number a lower bound of 0, and the flags presumably make that
            // bound exclusive.
            return new _JsonSchemaNumberDescription(0, null, false, true);
        }
    }
}
