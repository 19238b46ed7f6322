/*
 * Requires a hover animation option to carry a duration greater than zero. If it does not, the
 * whole option is reported with OptionSection_07 and cleared. A null option passes through as
 * null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _HoverAnimationOptionValidator : _BaseValidator<IHoverAnimationOption>
    {
        public _HoverAnimationOptionValidator(bool strictMode)
            : base(strictMode)
        {
        }

        public override IHoverAnimationOption validate(IHoverAnimationOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            double? _num = 0;
            // The negated comparison also rejects a NaN duration, because NaN > 0 is false.
            if (value.duration == null || !(value.duration > _num))
            {
                this._processError(value.duration, propName, instance, ErrorCode.OptionSection_07);
                return null;
            }

            return value;
        }
    }
}
