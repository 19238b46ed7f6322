/*
 * Checks an animation scale value option. Null and auto values pass through unchanged, and
 * percentage values must be zero or more. Every other option type is rejected. Errors go through
 * the base validator's value-option error handler before any replacement is returned.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnimationScaleValidator : _BaseValidator<IValueOption>
    {
        public _AnimationScaleValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override IValueOption validate(IValueOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (value.type == ValueOptionType.auto)
            {
                return value;
            }

            if (value.type == ValueOptionType.percentage)
            {
                if (value.value >= 0)
                {
                    return value;
                }

                // A negative percentage such as -0.5 is reported with a minimum of 0. It is then
                // replaced by a percentage option built from 1 rather than dropped, so the caller
                // still receives a usable scale.
                this._processValueOptionError(value, true, propName, instance, minValue: 0, maxValue: null, suggestAutoValue: false, suggestDefaultValue: false);
                return _ValueOptionExtension._percentageValueOption(1);
            }

            // Any type other than auto or percentage is reported without bounds and becomes null.
            this._processValueOptionError(value, false, propName, instance, minValue: null, maxValue: null, suggestAutoValue: false, suggestDefaultValue: false);
            return null;
        }
    }
}
