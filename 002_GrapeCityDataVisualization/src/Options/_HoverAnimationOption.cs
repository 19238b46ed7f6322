/*
 * Extends the animation options for hover with a validated scale value and a start delay that is
 * pinned to zero. Scale accepts JSON null, pixel/percentage strings or numbers, or an object. Both
 * the attributes and the setter run values through _AnimationScaleValidator.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _HoverAnimationOption : _AnimationOption, IHoverAnimationOption
    {
        private IValueOption z = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false, false, 0, null, true, false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false, 0, null, true, false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_AnimationScaleValidator), false)]
        public IValueOption scale
        {
            get => this.z;
            set
            {
                value = new _AnimationScaleValidator(
                                     false
                                 ).validate(value
                                , "." + nameof(scale)
                                , this);

                // Reference comparison through object, so any different instance returned by the
                // validator replaces the stored scale.
                if ((object)this.z != value)
                {
                    this.z = value;
                }
            }
        }


        public override double startDelay
        {
            get => this.__startDelay;
            set
            {
                // The incoming value is ignored and the delay is always set to 0, so a hover
                // animation cannot be given a start delay through this property.
                this.__startDelay = 0;
            }
        }

        public _HoverAnimationOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this.z = null;

            if (!option.HasValue) return;

            JsonOption.to(this, option, strictMode);
        }
    }
}
