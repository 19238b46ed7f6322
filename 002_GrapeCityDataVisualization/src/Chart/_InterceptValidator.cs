/*
 * Accepts an intercept only when it is a non-zero number. A null value returns null without a
 * report, while NaN or zero is reported as an invalid value and also becomes null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _InterceptValidator : _BaseValidator<double?>
    {
        public _InterceptValidator(bool strictMode) : base(strictMode) { }
        public override double? validate(double? value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }
            if (!Functions.isNaN(value) && value != 0)
            {
                return value;
            }
            _processError(value, propName, instance, ErrorCode.INVALID_VALUE);
            return null;
        }
    }
}
