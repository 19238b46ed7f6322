/*
 * Abstract base for text styling: color, opacity, font size, family, weight and style, text
 * decoration, overflow, writing mode and alignment, each starting null. Every public property
 * reads and writes through a matching public _get/_set pair, and its setter calls the set method
 * only when the value differs; opacity is also passed through a validator first. Subclasses copy
 * state into another instance with _copyTo, which copies every field and passes the decoration
 * object to a clone helper. A JSON element, if given, is applied once in the constructor through
 * JsonOption.to.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _BaseTextStyleOption : _Option, ITextStyleOption, IInternalTextStyleOption
    {
        private string _color;
        private double? _opacity;
        private string _fontSize;
        private string _fontFamily;
        private string _fontWeight;
        private FontStyle? _fontStyle;
        private ITextDecorationOption _textDecoration;
        private TextOverflow? _overflow;
        private TextWritingMode? _writingMode;
        private HAlign? _alignment;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string color
        {
            // Going through _getColor and _setColor rather than the field means the property and
            // the method pair always read and write the same stored value.
            get { return this._getColor(); }
            set
            {
                if (this._getColor() != value)
                    this._setColor(value);
            }
        }

        /// <summary>
        /// The attribute records a 0 to 1 range for opacity; the setter below builds its own
        /// validator with the same bounds and some extra flags.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? opacity
        {
            get { return this._getOpacity(); }
            set
            {
                // The validator's return value replaces the incoming one, so the stored value is
                // whatever validate returns for this property name and owner, not necessarily the
                // raw input. The change check then compares that result.
                value = new _NumberOrNullValidator(false, 0, 1, false, false, true, false).validate(value, nameof(opacity), this);
                if (this._getOpacity() != value)
                    this._setOpacity(value);
            }
        }

        /// <summary>
        /// A converter for JSON numbers is listed, but the property is a string, so any size read
        /// from JSON is stored as text.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberFontSizeConverter), true)]
        [_JsonDeserializerConverter(typeof(_FontSizeConverter), true)]
        public string fontSize
        {
            get { return this._getFontSize(); }
            set
            {
                if (this._getFontSize() != value)
                    this._setFontSize(value);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string fontFamily
        {
            get { return this._getFontFamily(); }
            set
            {
                if (this._getFontFamily() != value)
                    this._setFontFamily(value);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string fontWeight
        {
            get { return this._getFontWeight(); }
            set
            {
                if (this._getFontWeight() != value)
                    this._setFontWeight(value);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(FontStyle))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(FontStyle))]
        public FontStyle? fontStyle
        {
            get { return this._getFontStyle(); }
            set
            {
                if (this._getFontStyle() != value)
                    this._setFontStyle(value);
            }
        }

        /// <summary>
        /// Converters are listed for string, number and object JSON forms; the object form builds a
        /// _TextDecorationOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringTextDecorationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberTextDecorationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_TextDecorationOption")]
        public ITextDecorationOption textDecoration
        {
            get { return this._getTextDecoration(); }
            set
            {
                if (this._getTextDecoration() != value)
                    this._setTextDecoration(value);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TextOverflow))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TextOverflow))]
        public TextOverflow? overflow
        {
            get { return this._getOverflow(); }
            set
            {
                if (this._getOverflow() != value)
                    this._setOverflow(value);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TextWritingMode))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TextWritingMode))]
        public TextWritingMode? writingMode
        {
            get { return this._getWritingMode(); }
            set
            {
                if (this._getWritingMode() != value)
                    this._setWritingMode(value);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign? alignment
        {
            get { return this._getAlignment(); }
            set
            {
                if (this._getAlignment() != value)
                    this._setAlignment(value);
            }
        }

        /// <summary>
        /// Plain accessors for the backing fields. Unlike the properties, they skip the change
        /// check, and _setOpacity skips the 0 to 1 validation, so a direct call stores any value
        /// unchecked.
        /// </summary>
        public string _getColor() { return this._color; }
        public void _setColor(string value) { this._color = value; }
        public double? _getOpacity() { return this._opacity; }
        public void _setOpacity(double? value) { this._opacity = value; }
        public string _getFontSize() { return this._fontSize; }
        public void _setFontSize(string value) { this._fontSize = value; }
        public string _getFontFamily() { return this._fontFamily; }
        public void _setFontFamily(string value) { this._fontFamily = value; }
        public string _getFontWeight() { return this._fontWeight; }
        public void _setFontWeight(string value) { this._fontWeight = value; }
        public FontStyle? _getFontStyle() { return this._fontStyle; }
        public void _setFontStyle(FontStyle? value) { this._fontStyle = value; }
        public ITextDecorationOption _getTextDecoration() { return this._textDecoration; }
        public void _setTextDecoration(ITextDecorationOption value) { this._textDecoration = value; }
        public TextOverflow? _getOverflow() { return this._overflow; }
        public void _setOverflow(TextOverflow? value) { this._overflow = value; }
        public TextWritingMode? _getWritingMode() { return this._writingMode; }
        public void _setWritingMode(TextWritingMode? value) { this._writingMode = value; }
        public HAlign? _getAlignment() { return this._alignment; }
        public void _setAlignment(HAlign? value) { this._alignment = value; }

        /// <summary>
        /// Fields are cleared to null first and any element is applied after that, so the parsed
        /// values are the ones that remain.
        /// </summary>
        public _BaseTextStyleOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._color = null;
            this._opacity = null;
            this._fontSize = null;
            this._fontFamily = null;
            this._fontWeight = null;
            this._fontStyle = null;
            this._textDecoration = null;
            this._overflow = null;
            this._writingMode = null;
            this._alignment = null;
            // Same as option.HasValue on a nullable struct; a null element leaves every field
            // null.
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Copies this instance's style state into another instance. Strings, nullable numbers and
        /// enums are assigned directly because they are immutable or copied by value. Only the
        /// decoration, which is a mutable option object, is passed through _cloneOf instead of
        /// being assigned.
        /// </summary>
        protected void _copyTo(_BaseTextStyleOption other)
        {
            other._color = this._color;
            other._opacity = this._opacity;
            other._fontSize = this._fontSize;
            other._fontFamily = this._fontFamily;
            other._fontWeight = this._fontWeight;
            other._fontStyle = this._fontStyle;
            // A null decoration is copied as null without calling _cloneOf.
            other._textDecoration = (this._textDecoration != null ? _TextDecorationOptionCloneMarker._textDecorationOptionCloneMarker._cloneOf(this._textDecoration) : null);
            other._overflow = this._overflow;
            other._writingMode = this._writingMode;
            other._alignment = this._alignment;
        }
    }
}
