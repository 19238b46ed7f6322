/*
 * Holds the settings of a text annotation overlay: the text, an optional width and angle, and a
 * text style, on top of the inherited annotation overlay settings. The constructor resets its
 * fields and fills them from a JSON element only when one is given, passing null to the base so
 * the element is applied once. _copy pulls each shared setting from another ITextOverlayOption
 * through the setters, so each setter's rules also apply to the copied values.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _TextOverlayOption : _AnnotationOverlayOption, ITextOverlayOption
    {
        private double? _width;
        private double? _angle;
        private ITextStyleOption _textStyle;
        private string _text;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            // Writes are discarded, so type stays whatever __type holds; the assignment in _copy
            // therefore leaves the type unchanged.
            set
            {
                //cannot write.
                return;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                if (_text != value)
                    _text = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? width
        {
            get
            {
                return _width;
            }
            set
            {
                double? oldwidth = _width;
                double? newWidth = value;
                // For NaN this comparison is always true, so NaN is still stored; null and a
                // number count as different.
                if (oldwidth != newWidth)
                    _width = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle
        {
            get
            {
                return _angle;
            }
            set
            {
                double? oldAngle = _angle;
                double? newAngle = value;
                if (oldAngle != newAngle)
                    _angle = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get
            {
                return _textStyle;
            }
            set
            {
                // Null is ignored, so once a style is set it cannot be cleared through this
                // property; a _copy from an option with no text style keeps the current one.
                if (value != null)
                    _textStyle = value;
            }
        }



        public _TextOverlayOption(
            JsonElement? option = null,
            bool? strictMode = null) : base(null, strictMode)
        {
            __type = this.type;
            _width = null;
            _angle = null;
            _textStyle = null;
            _text = null;

            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }

        public void _copy(ITextOverlayOption option)
        {
            // A null source leaves every setting as it was.
            if (option == null)
                return;
            angle = option.angle;
            type = option.type;
            placement = option.placement;
            text = option.text;
            pointPath = option.pointPath;
            width = option.width;
            offset = option.offset;
            display = option.display;
            rules = option.rules;
            position = option.position;
            textStyle = option.textStyle;
            style = option.style;
            label = option.label;
        }
    }
}
