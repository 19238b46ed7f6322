/*
 * Validates one value option that must be a pixel value. A non-negative pixel value passes
 * unchanged, a negative one is reported and replaced by 0 pixels, and any other type is reported
 * and turned into null.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionWithPixelValidator : _BaseValidator<IValueOption>
    {
        public _ValueOptionWithPixelValidator(bool strictMode = true) : base(strictMode) { }

        public override IValueOption validate(IValueOption value, string propName, object instance)
        {
            if (value == null) return null;
            switch (value.type)
            {
                case ValueOptionType.Pixel:
                    if (value.value >= 0) return value;
                    _processValueOptionError(value, true, propName, instance, 0, null, false, false);
                    return _ValueOptionExtension._pixelValueOption(0);
                default:
                    _processValueOptionError(value, false, propName, instance, null, null, false, false);
                    return null;
            }
        }
    }
}
