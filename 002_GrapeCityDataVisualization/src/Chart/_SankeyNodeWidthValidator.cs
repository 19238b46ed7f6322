/*
 * Validates a Sankey node width. A missing value passes through as null. NaN is passed to
 * _processError with a number type mismatch code, after which the method returns 0. A negative
 * width becomes its absolute value, so -5 returns 5.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeWidthValidator : _BaseValidator<double?>
    {
        public _SankeyNodeWidthValidator(bool strictMode) : base(strictMode)
        {
        }

        public override double? validate(double? value, string propName, object instance)
        {
            double num = default;

            if (!value.HasValue)
            {
                return null;
            }

            if (Functions.isNaN(value))
            {
                this._processError(value, propName, instance, ErrorCode.Number_TypeMismatch, value);
                return 0.0;
            }

            num = (double)value.Value;
            if (num < 0.0)
            {
                num = Math.abs(num);
            }

            return num;
        }
    }
}
