/*
 * Option holding a single CSS color string, with its kind fixed to ColorOptionType.CssColor.
 */
using GrapeCity.DataVisualization.Chart;

using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _CssColorOption : _Option, ICssColorOption, ICloneable<ICssColorOption>
    {
        /// <summary>
        /// The setter throws away its input, so neither JSON nor code can change the kind.
        /// </summary>
        public ColorOptionType type { get { return ColorOptionType.CssColor; } set { } }

        private string _color = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringColorValidator), true, false)]
        public string color
        {
            get { return _color; }
            set
            {                
                value = new _StringColorValidator(true, false, false).validate(value, "￿", this);
                if (color != value) { _color = value; }
            }
        }

        public _CssColorOption(JsonElement? option = null, bool? strictMode = null, string color = null) : base(null, strictMode)
        {
            _color = null;
            // JSON is applied here and not in the base constructor, which receives null, so _color
            // is already reset before deserialization fills it.
            if (option != null) { JsonOption.to(this, option, strictMode); }
            // An explicit color argument overrides any color from JSON and is stored without going
            // through the validator.
            if (color != null) { _color = color; }
        }

        /// <summary>
        /// The copy keeps strict mode, takes the source's raw option and copies _color directly,
        /// which skips validation.
        /// </summary>
        public ICssColorOption clone() { var option = new _CssColorOption(null, _strictMode); option._setOption(this.option()); option._color = this._color; return option; }
    }
}
