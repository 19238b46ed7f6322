/*
 * Extends the base text style options with a padding value for labels. That value starts as null
 * and is filled from a JSON element by JsonOption.to when one is given.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    public class _LabelStyleOption : _BaseTextStyleOption, ILabelStyleOption
    {
        private IPaddingOption _padding;
        /// <summary>
        /// Padding may arrive as JSON null, a string, a number, or an object that is deserialized
        /// as a "_PaddingOption".
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption padding
        {
            get => _padding;
            set
            {
                if (_padding != value)
                {
                    _padding = value;
                }
            }
        }

        /// <summary>
        /// The base receives null rather than the option, and this constructor applies the JSON
        /// itself after padding is cleared.
        /// </summary>
        public _LabelStyleOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _padding = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
