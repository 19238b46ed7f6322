/*
 * Checks an animation scale value: plain numbers pass unchanged whatever their sign, percentages
 * must be zero or above, and every other value type is reported and cleared to null. A null value
 * passes through as null without any report.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _AnimationScaleValidator : _BaseValidator<IValueOption>
    {
        public _AnimationScaleValidator(bool strictMode = true)
            : base(strictMode)
        {
        }

        public override IValueOption validate(IValueOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (value.type == ValueOptionType.Number)
            {
                return value;
            }

            if (value.type == ValueOptionType.Percentage)
            {
                if (value.value >= 0)
                {
                    return value;
                }

                // A negative percentage such as -20% is reported against a minimum of 0, then
                // clamped to a 0% option rather than dropped.
                _processValueOptionError(value, isExpectedValueType: true, propName, instance, minValue: 0);
                return _ValueOptionExtension._percentageValueOption(0, null);
            }

            _processValueOptionError(value, isExpectedValueType: false, propName, instance);

            return null;
        }
    }
}
