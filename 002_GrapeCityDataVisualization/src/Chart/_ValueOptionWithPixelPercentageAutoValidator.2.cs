/*
 * Validates one value option that may be a percentage, a pixel or a data-point value. When the
 * value breaks the rule for its type, it reports an error and returns a corrected replacement or
 * null.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionWithPixelPercentageAutoValidator : _BaseValidator<IValueOption>
    {
        public _ValueOptionWithPixelPercentageAutoValidator(bool strictMode = true) : base(strictMode) { }

        public override IValueOption validate(IValueOption value, string propName, object instance)
        {
            if (value == null) return null;
            switch (value.type)
            {
                case ValueOptionType.Percentage:
                    // Percentages are clamped to the closed range 0 to 1; e.g. 1.5 is reported and
                    // replaced by a percentage of 1.
                    if (value.value < 0)
                    {
                        _processValueOptionError(value, true, propName, instance, 0, null, false, false);
                        return _ValueOptionExtension._percentageValueOption(0);
                    }
                    else if (value.value > 1)
                    {
                        _processValueOptionError(value, true, propName, instance, 1, null, false, false);
                        return _ValueOptionExtension._percentageValueOption(1);
                    }
                    break;
                case ValueOptionType.Pixel:
                    // Negative pixels become 0 pixels.
                    if (value.value < 0)
                    {
                        _processValueOptionError(value, true, propName, instance, 0, null, false, false);
                        return _ValueOptionExtension._pixelValueOption(0);
                    }
                    break;
                case ValueOptionType.DataPoint:
                    // A data-point value must be 0; any other number is replaced by a new
                    // data-point option with this validator's strict mode.
                    if (value.value != 0)
                    {
                        _processValueOptionError(value, true, propName, instance, null, null, false, false);
                        return new _ValueOption(null, _strictMode) { type = ValueOptionType.DataPoint, value = 0 };
                    }
                    break;
                default:
                    // Other types cannot be corrected, so null is returned after the error is
                    // reported.
                    _processValueOptionError(value, false, propName, instance, null, null, false, false);
                    return null;
            }
            return value;
        }
    }
}
