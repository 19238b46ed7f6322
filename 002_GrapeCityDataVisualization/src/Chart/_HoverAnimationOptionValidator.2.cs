/*
 * Checks a hover animation option's duration. A missing duration leaves the option as it is, and a
 * present duration must be greater than zero.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HoverAnimationOptionValidator : _BaseValidator<IHoverAnimationOption>
    {
        public _HoverAnimationOptionValidator(bool strictMode) : base(strictMode)
        {
        }

        public override IHoverAnimationOption validate(IHoverAnimationOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (value.duration != null)
            {
                if (value.duration.GetValueOrDefault() > 0)
                {
                    return value;
                }

                // Zero or a negative duration is reported, and the whole option, not just the
                // duration, is replaced with null.
                this._processError(value.duration, propName, instance, ErrorCode.valueMustBeGreaterThanZero);
                return null;
            }

            return value;
        }
    }
}
