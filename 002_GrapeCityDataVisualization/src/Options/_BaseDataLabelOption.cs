/*
 * Holds the data label settings shared by label option types derived from it: scope, template,
 * format, overlap handling, style and text style. The constructor fills them from an optional JSON
 * element, and the scope setter passes values through a template scope validator. Derived types
 * copy these settings with _copyDataLabelTo, which clones the nested option objects.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _BaseDataLabelOption : _Option, IDataLabelOption
    {
        private string _scope;
        private string _template;
        private IFormatOption _format;
        private OverlappingLabels _overlappingLabels;
        private IStyleOption _style;
        private ITextStyleOption _textStyle;

        /// <summary>
        /// Scope accepts JSON null or a string. The stored value is the validator's result rather
        /// than the input.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_TemplateScopeValidator), false)]
        public string scope
        {
            get { return _scope; }
            set
            {
                value = new _TemplateScopeValidator(false).validate(value, nameof(template), this);
                if (scope != value)
                    _scope = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string template
        {
            get { return _template; }
            set
            {
                if (_template != value)
                    _template = value;
            }
        }

        /// <summary>
        /// Format can be given as a string or as an object, and objects are built as _FormatOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringFormatOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_FormatOption")]
        public IFormatOption format
        {
            get { return _format; }
            set
            {
                if (_format != value)
                    _format = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(OverlappingLabels))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(OverlappingLabels))]
        public OverlappingLabels overlappingLabels
        {
            get { return _overlappingLabels; }
            set
            {
                if (_overlappingLabels != value)
                    _overlappingLabels = value;
            }
        }

        /// <summary>
        /// Style is read from JSON null or from an object through a converter specific to style
        /// options.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get { return _style; }
            set
            {
                if (_style != value)
                    _style = value;
            }
        }

        /// <summary>
        /// Text style accepts null or an object, and objects are built as _TextStyleOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get { return _textStyle; }
            set
            {
                if (_textStyle != value)
                    _textStyle = value;
            }
        }

        /// <summary>
        /// The base gets null, and the JSON is applied here once the base is built. Without an
        /// element, every setting keeps its default.
        /// </summary>
        public _BaseDataLabelOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }

        /// <summary>
        /// Copies every label setting into other by writing its fields directly, so neither the
        /// setters nor the scope validator run. Strings and the enum are assigned as they are.
        /// Format, style and textStyle are cloned through their clone helpers so that other does
        /// not share those nested objects with this one, and a null stays null.
        /// </summary>
        protected void _copyDataLabelTo(_BaseDataLabelOption other)
        {
            other._scope = _scope;
            other._template = _template;
            other._format = _format == null ? null : _FormatOptionCloneMarker._formatOptionCloneMarker._cloneOf(_format);
            other._overlappingLabels = _overlappingLabels;
            other._style = _style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(_style);
            other._textStyle = _textStyle == null ? null : _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(_textStyle);
        }
    }
}
