/*
 * Holds footer layout and appearance: title, width, height and maxHeight, padding, horizontal and
 * vertical alignment, box style and text style. Each property writes a private field, and its
 * attributes declare the JSON converters for that property. For the three size values, the
 * attributes also declare a validator. Those size setters construct the same validator as their
 * attribute on every assignment and store its result. The constructor applies a JsonElement
 * through JsonOption.to after the field defaults are in place.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _FooterOption :_Option, IFooterOption
    {
		/// <summary>
		/// Only width uses the auto-aware converters,
		/// _JsonStringWithAutoPixelPercentageValueOptionConverter and
		/// _JsonObjectWithAutoValueOptionConverter, and the auto-aware validator; height and
		/// maxHeight use the plain pixel-percentage ones.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringWithAutoPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectWithAutoValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageAutoValidator), false)]
        public IValueOption width
        {
            get => _width;
            set
            {
                // Whatever the validator returns is what gets stored, so changing the forms width
                // accepts means changing _ValueOptionWithPixelPercentageAutoValidator, not this
                // setter.
                value = new _ValueOptionWithPixelPercentageAutoValidator(false).validate(value, nameof(width), this);
                if(_width != value)
                {
                    _width = value;
                }
            }
        }
		/// <summary>
		/// Has no initializer, so width starts as null like the other reference-typed options here.
		/// </summary>
		private IValueOption _width;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string title{
            get => _title;
            set{
                if(_title != value){
                    _title = value;
                }
            }
        }
		private string _title = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption height
        {
            get => _height;
            set
            {
                // The arguments false, 0D and 1 repeat those in the Validator attribute above and
                // must be kept in step by hand. maxHeight below uses the identical arguments in
                // both places.
                value = new _ValueOptionWithPixelPercentageValidator(false, 0D, 1).validate(value, nameof(height), this);
                if(_height != value)
                {
                    _height = value;
                }
            }
        }
		private IValueOption _height = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption maxHeight
        {
            get => _maxHeight;
            set
            {
                value = new _ValueOptionWithPixelPercentageValidator(false, 0D, 1).validate(value, nameof(maxHeight), this);
                if(_maxHeight != value)
                {
                    _maxHeight = value;
                }
            }
        }
		private IValueOption _maxHeight = null;

		/// <summary>
		/// The object converter for padding takes an extra true argument that the other object
		/// converters in this file do not pass.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_PaddingOption), true)]
        public IPaddingOption padding
        {
            get => _padding;
            set{
                if(_padding != value){
                    _padding = value;
                }
            }
        }
		private IPaddingOption _padding = null;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign hAlign{
            get => _hAlign;
            set{
                if(_hAlign != value){
                    _hAlign = value;
                }
            }
        }
		/// <summary>
		/// Horizontal alignment defaults to Left and, below, vertical alignment to Bottom when the
		/// constructor gets no option.
		/// </summary>
		private HAlign _hAlign = HAlign.Left;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign vAlign{
            get => _vAlign;
            set{
                if(_vAlign != value){
                    _vAlign = value;
                }
            }
        }
		private VAlign _vAlign = VAlign.Bottom;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style{
            get => _style;
            set{
                if(_style != value){
                    _style = value;
                }
            }
        }
		private IStyleOption _style = null;

		/// <summary>
		/// The target type is named by the string literal "_TextStyleOption" rather than nameof, so
		/// renaming that class will not update this reference.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle{
            get => _textStyle;
            set{
                if(_textStyle != value){
                    _textStyle = value;
                }
            }
        }
		private ITextStyleOption _textStyle = null;

        /// <summary>
        /// Passes null to the base, then applies the JSON here with the same strictMode. Without an
        /// option, every property keeps its initializer value, and width keeps null.
        /// </summary>
        public _FooterOption(JsonElement? option = null, bool? strictMode = null)
            : base((JsonElement?)null, strictMode)
        {

            if(option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
