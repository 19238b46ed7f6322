/*
 * Passes a template scope string through unchanged, except that an empty string becomes null when
 * _getStrictMode reports non-strict for the instance; null and non-empty text are returned as
 * given.
 */
using GrapeCity.DataVisualization.TypeScript;
using ErrorCode = GrapeCity.DataVisualization.Chart.ErrorCode;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TemplateScopeValidator : _BaseValidator<string>
    {
        public _TemplateScopeValidator(bool strictMode = true) : base(strictMode)
        {

        }

        public override string validate(string value, string propName, object instance)
        {
            if (value == "")
            {
                if (!_getStrictMode(instance))
                {
                    return null;
                }
            }
            return value;
        }
    }
}
