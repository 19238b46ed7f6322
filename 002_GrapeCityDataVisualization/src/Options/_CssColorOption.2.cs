/*
 * A fixed-type color option that holds a single CSS color string. The color is filled from JSON,
 * from a constructor argument or through the color setter, which validates it with
 * _StringColorValidator. clone copies both the raw JSON and the stored color.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _CssColorOption : _Option, ICssColorOption, ICloneable<ICssColorOption>
    {
        private string _color;

        public _CssColorOption(JsonElement? option = null, bool? strictMode = null, string color = null) : base(null, strictMode)
        {
            this._color = null;
            if (option != null)
            {
                this._setOption(option, strictMode);
            }
            // Applied after _setOption, so an explicit color argument overrides any color read
            // from the option JSON.
            if (color != null)
            {
                this._color = color;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringColorValidator), true, false)]
        public string color
        {
            get => this._color;
            set
            {
                value = new _StringColorValidator(true, false, false).validate(value, "color", this);
                if (this.color != value)
                {
                    this._color = value;
                }
            }
        }

        public ColorOptionType type
        {
            // Always Color; the setter discards its input.
            get => ColorOptionType.Color;
            set
            {
            }
        }

        public ICssColorOption clone()
        {
            var option = new _CssColorOption(null, this._strictMode, null);

            option._setOption(this.option());
            // Written to the field directly, so the validator is not run again on the copy.
            option._color = this._color;

            return option;
        }
    }
}
