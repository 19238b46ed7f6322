/*
 * Holds the shape, style, width and height of one text symbol in a text plot, and loads them from
 * an optional JSON element at construction. The public properties check for a change before
 * storing, and width and height also pass through a number-or-null validator. The
 * underscore-prefixed get/set pairs read and write the same backing fields with no checks at all.
 * clone builds a new instance with the same strict mode, carries over option(), assigns shape,
 * width and height as they are, and passes the style through _StyleOptionCloneMaker's _cloneOf.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 一组用于定制文本图中单个的文本符号对象的属性。
    /// </summary>
    public class _TextPlotTextSymbolOption : _Option, ITextPlotTextSymbolOption
    {
        /// <summary>
        /// Backing fields for shape, style, width and height, in that order; the constructor sets
        /// all four to null.
        /// </summary>
        private string? fs;
        private IStyleOption? m;
        private double? az;
        private double? ba;
        /// <inheritdoc cref="ITextPlotTextSymbolOption.shape"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter))]
        public string? shape
        {
            get
            {
                return fs;
            }
            set
            {
                if (fs != value)
                {
                    fs = value;
                }
            }
        }
        /// <inheritdoc cref="ITextPlotTextSymbolOption.style"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter))]
        public IStyleOption? style
        {
            get
            {
                return m;
            }
            set
            {
                // Assigning null is ignored, so once a style is set this property cannot clear it;
                // only _setStyle can put null back.
                if (value != null)
                {
                    m = value;
                }
            }
        }
        /// <inheritdoc cref="ITextPlotTextSymbolOption.width"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter))]
        [Validator(typeof(_NumberOrNullValidator), true, 0, null, true)]
        public double? width
        {
            get
            {
                return az;
            }
            set
            {
                var old = az;
                // The validator's result, not the raw input, is what gets compared and stored; its
                // arguments 0, null, true repeat those in the Validator attribute above, so change
                // both together.
                value = new _NumberOrNullValidator(validateValue, 0, null, true).validate(value, propertyName: nameof(width), propertyProvider: this);
                if (old != value)
                {
                    az = value;
                }
            }
        }
        /// <inheritdoc cref="ITextPlotTextSymbolOption.height"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter))]
        [Validator(typeof(_NumberOrNullValidator), true, 0, null, true)]
        public double? height
        {
            get
            {
                return ba;
            }
            set
            {
                var old = ba;
                value = new _NumberOrNullValidator(validateValue, 0, null, true).validate(value, propertyName: nameof(height), propertyProvider: this);
                if (old != value)
                {
                    ba = value;
                }
            }
        }
        /// <summary>
        /// These accessors write the backing fields directly, skipping the validators and the null
        /// guard on style.
        /// </summary>
        public string? _getShape() => fs;
        public void _setShape(string? value) => fs = value;
        public IStyleOption? _getStyle() => m;
        public void _setStyle(IStyleOption? value) => m = value;
        public double? _getWidth() => az;
        public void _setWidth(double? value) => az = value;
        public double? _getHeight() => ba;
        public void _setHeight(double? value) => ba = value;
        public _TextPlotTextSymbolOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            fs = null;
            m = null;
            az = null;
            ba = null;
            // The base receives null and loading happens only here, after the fields are reset, so
            // these defaults cannot overwrite values read from the JSON.
            if (option != null)
            {
                loadOption(this, option, strictMode);
            }
        }
        public ITextPlotTextSymbolOption clone()
        {
            var option = new _TextPlotTextSymbolOption(null, _strictMode);
            option._setOption(this.option());
            option.fs = this.fs;
            option.ba = this.ba;
            option.az = this.az;
            // A null style stays null instead of being handed to _cloneOf; the other three fields
            // are copied as plain values.
            option.m = this.m != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this.m) : null;
            return option;
        }

    }
}
