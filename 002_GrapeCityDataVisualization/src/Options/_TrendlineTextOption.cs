/*
 * Holds the text settings shown with a trendline: whether the equation and the R-squared value
 * appear, where the text sits relative to the line, its placement and its text style. The
 * constructor assigns every default first and only then hands any JSON element to JsonOption.to
 * with the strict-mode flag, so values read from JSON land on top of the defaults.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _TrendlineTextOption : _Option, ITrendlineTextOption, IOption
    {
        private bool _rSquaredValue;
        private bool _equation;
        private AnnotationPosition _position;
        private ITextStyleOption _textStyle;
        private LinePlacement _placement;

        /// <summary>
        /// Two converters are listed, one for string and one for number enum forms, so JSON may
        /// give LinePlacement either way.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(LinePlacement) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(LinePlacement) })]
        public LinePlacement placement
        {
            get { return _placement; }
            set
            {
                // The field is written only when the value differs; setting the same value leaves
                // it as it is.
                if (_placement != value)
                    _placement = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { false, "_TextStyleOption" })]
        public ITextStyleOption textStyle
        {
            get { return _textStyle; }
            set
            {
                // Compares references, not contents, so a separate style object with identical
                // settings still replaces the stored one; null clears it.
                if ((object)_textStyle != (object)value)
                    _textStyle = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(AnnotationPosition) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(AnnotationPosition) })]
        public AnnotationPosition position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                    _position = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { true })]
        public bool equation
        {
            get { return _equation; }
            set
            {
                if (_equation != value)
                    _equation = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { true })]
        public bool rSquaredValue
        {
            get { return _rSquaredValue; }
            set
            {
                if (_rSquaredValue != value)
                    _rSquaredValue = value;
            }
        }

        /// <summary>
        /// The base gets null instead of the element, so JSON is applied here after the defaults
        /// below: placement Start, position Outside, no text style, and equation and R-squared both
        /// off.
        /// </summary>
        public _TrendlineTextOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            equation = false;
            placement = LinePlacement.Start;
            textStyle = null;
            position = AnnotationPosition.Outside;
            rSquaredValue = false;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
