/*
 * Describes one legend item, made up of its text and an optional text style. Both start as null
 * and are filled from a JSON element by JsonOption.to when one is given.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    public class _LegendItemOption : _Option, ILegendItemOption
    {
        private string _text;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string text
        {
            get => _text;
            set
            {
                // Assigning null through this setter leaves the current text in place, so once the
                // text is set it cannot be cleared this way.
                if (value != null)
                {
                    _text = value;
                }
            }
        }

        private ITextStyleOption _textStyle;
        /// <summary>
        /// The style may be JSON null or an object that is deserialized as a "_TextStyleOption".
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get => _textStyle;
            set
            {
                if (_textStyle != value)
                {
                    _textStyle = value;
                }
            }
        }

        /// <summary>
        /// Both fields are cleared before the JSON is applied.
        /// </summary>
        public _LegendItemOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _text = null;
            _textStyle = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
