/*
 * Validates one value option that must be a percentage or pixel value. Percentage bounds are
 * optional and their ends may be open, and pixels can be required to be above zero. Out-of-range
 * percentages and negative pixels are reported and replaced by the nearest bound; non-positive
 * pixels under the positive rule, and any other type, are reported and turned into null.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionWithPixelPercentageValidator : _BaseValidator<IValueOption>
    {
        private readonly double? _minPercentage;
        private readonly double? _maxPercentage;
        /// <summary>
        /// When true, the minimum itself counts as out of range; _openMaxPercentage works the same
        /// way for the maximum.
        /// </summary>
        private readonly bool _openMinPercentage;
        private readonly bool _openMaxPercentage;
        private readonly bool _positivePixel;

        public _ValueOptionWithPixelPercentageValidator(bool strictMode, double? minPercentage = null, double? maxPercentage = null, bool openMinPercentage = false, bool openMaxPercentage = false, bool positivePixel = false) : base(strictMode)
        {
            this._minPercentage = minPercentage;
            this._maxPercentage = maxPercentage;
            this._openMinPercentage = openMinPercentage;
            this._openMaxPercentage = openMaxPercentage;
            this._positivePixel = positivePixel;
        }

        public override IValueOption validate(IValueOption value, string propName, object instance)
        {
            if (value == null) return null;
            switch (value.type)
            {
                case ValueOptionType.Percentage:
                    // The minimum is checked first, and a null bound leaves that side unchecked.
                    // E.g. with minimum 0 open, a value of 0 is reported and a percentage of 0 is
                    // returned.
                    if (this._minPercentage != null && (this._openMinPercentage ? value.value <= this._minPercentage.Value : value.value < this._minPercentage.Value))
                    {
                        _processValueOptionError(value, true, propName, instance, this._minPercentage, this._maxPercentage, this._openMinPercentage, this._openMaxPercentage);
                        return _ValueOptionExtension._percentageValueOption(this._minPercentage.Value);
                    }
                    if (this._maxPercentage != null && (this._openMaxPercentage ? value.value >= this._maxPercentage.Value : value.value > this._maxPercentage.Value))
                    {
                        _processValueOptionError(value, true, propName, instance, this._minPercentage, this._maxPercentage, this._openMinPercentage, this._openMaxPercentage);
                        return _ValueOptionExtension._percentageValueOption(this._maxPercentage.Value);
                    }
                    return value;
                case ValueOptionType.Pixel:
                    if (this._positivePixel)
                    {
                        // Under the positive rule, 0 and negatives are rejected with no fallback
                        // value; otherwise only negatives fail, and they become 0 pixels.
                        if (value.value > 0) return value;
                        _processValueOptionError(value, true, propName, instance, 0, null, true, false);
                        return null;
                    }
                    else
                    {
                        if (value.value < 0)
                        {
                            _processValueOptionError(value, true, propName, instance, 0, null, false, false);
                            return _ValueOptionExtension._pixelValueOption(0);
                        }
                        return value;
                    }
                default:
                    // Every type other than percentage and pixel, star included, is rejected.
                    _processValueOptionError(value, false, propName, instance, null, null, false, false);
                    return null;
            }
        }
    }
}
