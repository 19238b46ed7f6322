/*
 * Turns JSON elements of chart options into IValueOption values, or lists of them, through five
 * converters. Each one accepts a bare string, a bare number or an object with type and value
 * properties. Strings and numbers go to _ValueOptionExtension parsers that handle pixel,
 * percentage or star units. Objects are first screened by running _EnumConverter on the type
 * property and _NumberConverter on the value property, then filled by _Option._setOption. Failures
 * are reported through _processError with ErrorCode.ConvertValueOptionFailed, and the single-value
 * converters then return null, so callers must treat null as absent or rejected.
 */
#nullable enable
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Converter for values given only in pixels: a pixel string, a plain number, or an option
    /// object.
    /// </summary>
    public class _ValueOptionWithPixelConverter : _BaseOptionConverter<IValueOption>
    {
        public _ValueOptionWithPixelConverter(bool strictMode) : base(strictMode)
        {
        }

        /// <summary>
        /// Checks the JSON kind in the order null, string, number, object. Anything else ends in
        /// the error branch at the bottom, and so does a NaN number, because it falls out of the
        /// number branch without returning.
        /// </summary>
        public override IValueOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            double value = default;
            JsonElement? jsonOption = default;
            // A JSON null returns null without reporting an error, so a missing value is not
            // treated as invalid.
            if (!json._isNotNull())
                return null;
            if (json._isString())
            {
                IValueOption? option = _ValueOptionExtension._parseStringPixelValueOption(json._asString(), json);
                // When the string cannot be parsed as a pixel value, the error is reported and the
                // null option is still returned by the shared return below. On success, the raw
                // element is attached to the option through the _Option cast.
                if (option == null)
                {
                    _processError(json, context, ErrorCode.ConvertValueOptionFailed);
                }
                else
                {
                    ((_Option)option)._setOption(json);
                }
                return option;
            }
            // A number becomes a Pixel option directly: for example, 12 gives type Pixel with
            // value 12.
            if (json._isNumber())
            {
                if (!Functions.isNaN(json._asNumber()))
                {
                    value = json._asNumber();
                    jsonOption = default(JsonElement?);
                    return new _ValueOption(jsonOption, context._strictMode) { type = ValueOptionType.Pixel, value = value };
                }

            }
            if (json._isObject())
            {
                // An empty object counts as no value and is returned as null without an error.
                if (json._isEmptyObject()) { return null; }
                // The enum and number converters act only as gates. Their results are tested for
                // null, so an invalid type or value aborts the conversion, while the option's
                // fields are filled afterwards from the element by _Option._setOption. A property
                // that is present but null skips its check.
                if (json._hasProperty(_optionConstants._type))
                {
                    if (json._getProperty(_optionConstants._type)._isNotNull())
                    {
                        int? enumValue = new _EnumConverter(_strictMode, typeof(ValueOptionType), default(int?))._fromJson(json._getProperty(_optionConstants._type), context);
                        if (enumValue == null) { return null; }
                    }
                }
                if (json._hasProperty(_optionConstants._value))
                {
                    if (json._getProperty(_optionConstants._value)._isNotNull())
                    {
                        double? numberValue = new _NumberConverter(_strictMode, default(double?), false, ErrorCode.InvalidDoubleOption)._fromJson(json._getProperty(_optionConstants._value), context);
                        if (numberValue == null) { return null; }
                    }
                }
                jsonOption = default(JsonElement?);
                return _Option._setOption(new _ValueOption(jsonOption, context._strictMode), json, context);
            }
            else
            { _processError(json, context, ErrorCode.ConvertValueOptionFailed); return null; }
        }
    }
    /// <summary>
    /// Converts an array of pixel or percentage values. The array walk is done by
    /// _ArrayConverter._toArrayOption, which applies _fromArrayCallback to each item.
    /// </summary>
    public class _ValueOptionWithPixelPercentageArrayConverter : _JsonDeserializerConverter<List<IValueOption>>
    {
        public _ValueOptionWithPixelPercentageArrayConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<IValueOption>? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (!json._isNotNull()) { return null; }
            return _ArrayConverter._toArrayOption<IValueOption>(json, context, null, _fromArrayCallback, false);
        }
        private IValueOption? _fromArrayCallback(JsonElement json, IJsonDeserializerContext context)
        {
            // Each item gets a new converter built with minPercentage 0, no maxPercentage,
            // leftClose true, rightClose false and valueTypeIsNull true, so an empty string item
            // yields null without an error.
            return new _ValueOptionWithPixelPercentageConverter(_strictMode, 0, default(double?), true, false, true)._fromJson(json, context);
        }
    }
    /// <summary>
    /// Accepts the same forms as _ValueOptionWithPixelPercentageConverter, plus the string "auto"
    /// and an Auto object type. An empty string is always returned as null without an error.
    /// </summary>
    public class _ValueOptionWithPixelPercentageAutoOrNullConverter : _BaseOptionConverter<IValueOption>
    {
        /// <summary>
        /// The bounds and their closed flags are stored unchanged and passed to the
        /// _ValueOptionExtension parsers for both strings and numbers.
        /// </summary>
        private readonly double? _minPercentage;
        private readonly double? _maxPercentage;
        private readonly bool _leftClose;
        private readonly bool _rightClose;
        public _ValueOptionWithPixelPercentageAutoOrNullConverter(bool strictMode, double? minPercentage = default(double?), double? maxPercentage = default(double?), bool leftClose = false, bool rightClose = false) : base(strictMode)
        {
            _minPercentage = minPercentage;
            _maxPercentage = maxPercentage;
            _leftClose = leftClose;
            _rightClose = rightClose;
        }

        public override IValueOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (!json._isNotNull()) { return null; }
            if (json._isString())
            {
                string jsonStr = json._asString();
                if (_NativeExtension._isNullOrEmptyString(jsonStr)) { return null; }
                // Only the exact, case-sensitive literal "auto" takes this path. It yields an Auto
                // option with value 0, and _setOption(json) runs before type and value are
                // assigned, so those assignments are the final values.
                if (jsonStr == "auto")
                {
                    _ValueOption option = new _ValueOption(default(JsonElement?), context._strictMode);
                    option._setOption(json);
                    option.type = ValueOptionType.Auto;
                    option.value = 0;
                    return option;
                }
                // Any other string goes to the pixel/percentage parser with the configured bounds,
                // and a null result is reported as an error.
                IValueOption? value = _ValueOptionExtension._parseStringPixelPercentageValueOption(jsonStr, json, _minPercentage, _maxPercentage, _leftClose, _rightClose);
                if (value != null)
                {
                    return value;
                }
                _processError(json, context, ErrorCode.ConvertValueOptionFailed);
                return null;
            }
            if (json._isNumber())
            {
                IValueOption? value = _ValueOptionExtension._parseNumberPixelPercentageValueOption(json._asNumber(), json, _minPercentage, _maxPercentage, _leftClose, _rightClose);
                if (value != null)
                {
                    return value;
                }
                _processError(json, context, ErrorCode.ConvertValueOptionFailed);
                return null;
            }
            if (json._isObject())
            {
                if (json._isEmptyObject()) { return null; }
                // Without a usable type property, the object is checked as a Pixel value.
                ValueOptionType? type = ValueOptionType.Pixel;
                if (json._hasProperty(_optionConstants._type))
                {
                    if (json._getProperty(_optionConstants._type)._isNotNull())
                    {
                        int? enumValue = new _EnumConverter(_strictMode, typeof(ValueOptionType), default(int?))._fromJson(json._getProperty(_optionConstants._type), context);
                        if (enumValue == null) { return null; }
                        // The validated enum number is mapped back to ValueOptionType so the Auto
                        // case below can be chosen.
                        type = _NativeExtension._enumValueToEnum<ValueOptionType>(enumValue.Value, typeof(ValueOptionType));
                    }
                }
                if (json._hasProperty(_optionConstants._value))
                {
                    if (json._getProperty(_optionConstants._value)._isNotNull())
                    {
                        JsonElement v = json._getProperty(_optionConstants._value);
                        // For an Auto type, the value must be convertible to a
                        // HeaderFooterWidthOptionType enum value rather than a number, and that
                        // result is only checked for null.
                        int? hvEnumValue = _AnyTypeExtension._toEnumValueOrNull(v, typeof(HeaderFooterWidthOptionType));
                        // Example: an object whose type converts to Auto and whose value is a
                        // valid HeaderFooterWidthOptionType gives an Auto option with value 0. It
                        // returns early without _Option._setOption. Any other value is reported
                        // against the value element itself, not the whole object.
                        if (type == ValueOptionType.Auto)
                        {
                            if (hvEnumValue != null)
                            {
                                _ValueOption option = new _ValueOption(default(JsonElement?), context._strictMode);
                                option._setOption(json);
                                option.type = ValueOptionType.Auto;
                                option.value = 0;
                                return option;
                            }
                            _processError(v, context, ErrorCode.ConvertValueOptionFailed);
                            return null;
                        }
                        else
                        {
                            // Non-Auto types require a value that the number converter accepts.
                            double? numberValue = new _NumberConverter(_strictMode, default(double?), false, ErrorCode.InvalidDoubleOption)._fromJson(v, context);
                            if (numberValue == null) { return null; }
                        }
                    }
                }
                // Reached for non-Auto types that pass the checks, and also for an Auto type with
                // no value or a null value.
                return _Option._setOption(new _ValueOption(default(JsonElement?), context._strictMode), json, context);
            }
            _processError(json, context, ErrorCode.ConvertValueOptionFailed);
            return null;
        }
    }
    /// <summary>
    /// Converter for pixel or percentage values given as a string, a number or an option object,
    /// with configurable percentage bounds and closed flags.
    /// </summary>
    public class _ValueOptionWithPixelPercentageConverter : _BaseOptionConverter<IValueOption>
    {
        private readonly double? _minPercentage;
        private readonly double? _maxPercentage;
        private readonly bool _leftClose;
        private readonly bool _rightClose;
        /// <summary>
        /// Controls only the empty-string case: when false the empty string is reported as an
        /// error, when true (the default) it is not. Either way null is returned.
        /// </summary>
        private readonly bool _valueTypeIsNull;
        public _ValueOptionWithPixelPercentageConverter(bool strictMode, double? minPercentage = default(double?), double? maxPercentage = default(double?), bool leftClose = false, bool rightClose = false, bool valueTypeIsNull = true) : base(strictMode)
        {
            _minPercentage = minPercentage;
            _maxPercentage = maxPercentage;
            _leftClose = leftClose;
            _rightClose = rightClose;
            _valueTypeIsNull = valueTypeIsNull;
        }

        public override IValueOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (!json._isNotNull()) { return null; }
            if (json._isString())
            {
                string jsonStr = json._asString();
                if (_NativeExtension._isNullOrEmptyString(jsonStr))
                {
                    if (_valueTypeIsNull == false)
                        _processError(json, context, ErrorCode.ConvertValueOptionFailed);
                    return null;
                }
                IValueOption? value = _ValueOptionExtension._parseStringPixelPercentageValueOption(jsonStr, json, _minPercentage, _maxPercentage, _leftClose, _rightClose);
                if (value != null)
                {
                    return value;
                }
                _processError(json, context, ErrorCode.ConvertValueOptionFailed);
                return null;
            }
            if (json._isNumber())
            {
                // Numbers go through the same bounded parser as strings, and a null result is
                // reported.
                IValueOption? value = _ValueOptionExtension._parseNumberPixelPercentageValueOption(json._asNumber(), json, _minPercentage, _maxPercentage, _leftClose, _rightClose);
                if (value != null)
                {
                    return value;
                }
                _processError(json, context, ErrorCode.ConvertValueOptionFailed);
                return null;
            }
            // The object path uses the same gate checks as the pixel converter and then fills the
            // option from the element.
            if (json._isObject())
            {
                if (json._isEmptyObject()) { return null; }
                if (json._hasProperty(_optionConstants._type))
                {
                    if (json._getProperty(_optionConstants._type)._isNotNull())
                    {
                        int? enumValue = new _EnumConverter(_strictMode, typeof(ValueOptionType), default(int?))._fromJson(json._getProperty(_optionConstants._type), context);
                        if (enumValue == null) { return null; }
                    }
                }
                if (json._hasProperty(_optionConstants._value))
                {
                    if (json._getProperty(_optionConstants._value)._isNotNull())
                    {
                        double? numberValue = new _NumberConverter(_strictMode, default(double?), false, ErrorCode.InvalidDoubleOption)._fromJson(json._getProperty(_optionConstants._value), context);
                        if (numberValue == null) { return null; }
                    }
                }
                return _Option._setOption(new _ValueOption(default(JsonElement?), context._strictMode), json, context);
            }
            else
            { _processError(json, context, ErrorCode.ConvertValueOptionFailed); return null; }
        }
    }
    /// <summary>
    /// Converts an array of pixel or star values. Unlike the other converters, it never returns
    /// null.
    /// </summary>
    public class _ValueOptionWithPixelStarArrayConverter : _BaseOptionConverter<List<IValueOption>>
    {
        public _ValueOptionWithPixelStarArrayConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<IValueOption>? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // A JSON null gives an empty list rather than null, so callers can iterate the result
            // directly.
            if (!json._isNotNull()) { return new List<IValueOption>(); }
            // A non-array is reported and still gives an empty list. After this check, only the
            // array branch below can run.
            if (!json._isArray()) { _processError(json, context, ErrorCode.ConvertValueOptionFailed); return new List<IValueOption>(); }
            List<JsonElement> jsonArray = new List<JsonElement>();
            if (json._isArray())
            {
                jsonArray = json._asArray();
            }
            else
            {
                jsonArray = new List<JsonElement> { json };
            }
            List<IValueOption> self = new List<IValueOption>();
            // One converter instance is reused for every element.
            _ValueOptionWithPixelStarConverter converter = new _ValueOptionWithPixelStarConverter(_strictMode);
            foreach (JsonElement jsonElement in jsonArray)
            {
                IValueOption? value = converter._fromJson(jsonElement, context);
                // The null-forgiving operator only silences the nullable warning, so a null from a
                // rejected element is still passed to push.
                self.push(value!);
            }return self;
        }
    }
    /// <summary>
    /// Converter for pixel or star values. Strings are tried against the star unit first, then the
    /// pixel unit, then no unit, and numbers are read as pixels.
    /// </summary>
    public class _ValueOptionWithPixelStarConverter : _BaseOptionConverter<IValueOption>
    {
        public _ValueOptionWithPixelStarConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IValueOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (!json._isNotNull()) { return null; }
            if (json._isString())
            {
                string jsonStr = json._asString();
                if (_NativeExtension._isNullOrEmptyString(jsonStr)) { return null; }
                // A string that equals the star unit alone is replaced by _AnyTypeExtension._auto
                // before the parsing attempts.
                if (jsonStr == _ValueOptionExtension._starUnit) { jsonStr = _AnyTypeExtension._auto; }
                // A NaN from _parseValueWithUnit moves on to the next unit, so the first unit that
                // parses decides whether the result is a Star or a Pixel option.
                double value = _ValueOptionExtension._parseValueWithUnit(jsonStr, _ValueOptionExtension._starUnit);
                if (!Functions.isNaN(value))
                {
                    return _ValueOptionExtension._starValueOption(value, json);
                }
                value = _ValueOptionExtension._parseValueWithUnit(jsonStr, _ValueOptionExtension._pixelUnit);
                if (!Functions.isNaN(value))
                {
                    return _ValueOptionExtension._pixelValueOption(value, json);
                }
                // The empty unit lets a bare number string be read as pixels. If this also gives
                // NaN, the string is reported as an error.
                value = _ValueOptionExtension._parseValueWithUnit(jsonStr, "");
                if (!Functions.isNaN(value))
                {
                    return _ValueOptionExtension._pixelValueOption(value, json);
                }
                _processError(json, context, ErrorCode.ConvertValueOptionFailed);
                return null;
            }
            if (json._isNumber())
            {
                double value = json._asNumber();
                // A NaN number returns null without reporting an error, unlike the pixel
                // converter, which reports it.
                if (Functions.isNaN(value)) { return null; }
                return _ValueOptionExtension._pixelValueOption(value, json);
            }
            if (json._isObject())
            {
                // Unlike the other converters, an empty object is not returned as null: it skips
                // the checks and still goes to _Option._setOption.
                if (!json._isEmptyObject())
                {
                    if (json._hasProperty(_optionConstants._type))
                    {
                        if (json._getProperty(_optionConstants._type)._isNotNull())
                        {
                            int? enumValue = new _EnumConverter(_strictMode, typeof(ValueOptionType), default(int?))._fromJson(json._getProperty(_optionConstants._type), context);
                            if (enumValue == null) { return null; }
                        }
                    }
                    if (json._hasProperty(_optionConstants._value))
                    {
                        if (json._getProperty(_optionConstants._value)._isNotNull())
                        {
                            double? numberValue = new _NumberConverter(_strictMode, default(double?), false, ErrorCode.InvalidDoubleOption)._fromJson(json._getProperty(_optionConstants._value), context);
                            if (numberValue == null) { return null; }
                        }
                    }
                }
                // Non-empty objects reach this line only after any non-null type and value
                // properties have passed their converters.
                return _Option._setOption(new _ValueOption(default(JsonElement?), context._strictMode), json, context);
            }
            else
            { _processError(json, context, ErrorCode.ConvertValueOptionFailed); return null; }
        }
    }
}
