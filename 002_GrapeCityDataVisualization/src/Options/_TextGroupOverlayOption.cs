/*
 * Describes a text overlay that belongs to a named group, adding a group name, a symbol, an
 * optional group alignment and horizontal and vertical alignment to the inherited text overlay
 * settings. Its type is fixed at "textPoint": the constructor stores that after the base
 * constructor has run, and the overridden setter discards writes, so neither JSON input nor _copy
 * can change it. The base constructor is handed a null element, so JSON is applied only once, at
 * the end of this constructor, after every field here has its default.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _TextGroupOverlayOption : _TextOverlayOption, ITextGroupOverlayOption
    {
        private AnnotationAlign _hAlign;
        private AnnotationAlign _vAlign;
        private AnnotationAlign? _groupAlign;
        private ITextPlotTextSymbolOption _symbol;
        private string _groupName;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            set
            {
                //cannot write;
                return;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string groupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                if (_groupName != value)
                    _groupName = value;
            }
        }
        /// <summary>
        /// Unlike the other properties, the symbol's converters are registered with false, and the
        /// object converter names _TextPlotTextSymbolOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextPlotTextSymbolOption")]
        public ITextPlotTextSymbolOption symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                // Compared by reference, so assigning a different object with equal contents still
                // replaces the field; null is stored like any other value.
                if (!object.ReferenceEquals(_symbol, value))
                {
                    _symbol = (value);
                }
            }
        }
        /// <summary>
        /// The alignment may come from JSON as null, as an enum name string or as an enum number.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationAlign))]
        public AnnotationAlign? groupAlign
        {
            get
            {
                return _groupAlign;
            }
            set
            {
                AnnotationAlign? oldAlign = _groupAlign;
                AnnotationAlign? newAlign = value;
                if (oldAlign != newAlign)
                    _groupAlign = value;
            }
        }
        /// <summary>
        /// Unlike groupAlign, hAlign and vAlign carry no null converter and are not nullable, so
        /// they always hold an AnnotationAlign value.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationAlign))]
        public AnnotationAlign hAlign
        {
            get
            {
                return _hAlign;
            }
            set
            {
                if (_hAlign != value)
                    _hAlign = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationAlign))]
        public AnnotationAlign vAlign
        {
            get
            {
                return _vAlign;
            }
            set
            {
                if (_vAlign != value)
                    _vAlign = value;
            }
        }


        public _TextGroupOverlayOption(
            JsonElement? option = null,
            bool? strictMode = null) : base(null, strictMode)
        {
            __type = "textPoint";
            _groupAlign = null;
            _symbol = null;
            _groupName = null;
            // Both alignments start at the enum's zero value until JSON sets them.
            _hAlign = default(AnnotationAlign);
            _vAlign = default(AnnotationAlign);
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
