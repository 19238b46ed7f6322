/*
 * Holds the settings of a label drawn with an overlay: its text, whether it is shown, its
 * position, a text style and a general style. The defaults are no text, shown, at the Start
 * position, and no styles. A supplied JSON element is then parsed over these defaults by
 * _OptionParser.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A label displayed along with the overlay information.
    /// </summary>
    public class _ReferenceLineLabelOption : _Option, IOverlayLabelOption
    {
        /// <summary>
        /// Null is an accepted value meaning no text, and the null converter listed below lets JSON
        /// input supply it as well.
        /// </summary>
        private string __text;
        /// The text to display.
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string text { get => __text; set { if (value != __text) { __text = value; } } }

        private bool __display;
        /// Whether to display label
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), false)]
        public bool display { get => __display; set { if (__display != value) { __display = value; } } }

        private OverlayLabelPosition __position;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(OverlayLabelPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(OverlayLabelPosition))]
        public OverlayLabelPosition position { get => __position; set { if (value != __position) { __position = value; } } }

        private ITextStyleOption __textStyle;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle { get => __textStyle; set { if (__textStyle != value) { __textStyle = value; } } }

        private IStyleOption __style;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style { get => __style; set { if (__style != value) { __style = value; } } }

        public _ReferenceLineLabelOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __text = null;
            __style = null;
            // display starts true, so a label whose JSON has no display key is shown.
            __display = true;
            __textStyle = null;
            __position = OverlayLabelPosition.Start;
            if (!option.HasValue)
            {
                return;
            }
            // This call runs only after every default above is set, so parsed keys always win over
            // defaults.
            _OptionParser.parse<_ReferenceLineLabelOption>(this, option, strictMode);
        }
    }
}
