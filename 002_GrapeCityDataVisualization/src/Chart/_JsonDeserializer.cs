/*
 * Converts one JsonElement into a typed chart option value: an integer, a double, a null with a
 * default, a numeric or string enum member, an option object, a string, or a single value wrapped
 * in a one-element list. Each converter pairs a _canConvert check with _fromJson, and the check
 * should run first, because _fromJson throws RuntimeError on input the check would reject.
 * Validation failures go through _processError, which throws OptionError only in strict mode;
 * otherwise the check simply returns false. Strict mode comes from the context when it sets one,
 * else from the constructor flag. Several converters also supply a JSON schema description.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _JsonDeserializerConverter<T> : IJsonDeserializerConverter<T>
    {
        /// <summary>
        /// Fallback strictness, used only when the context is null or leaves its own _strictMode
        /// unset.
        /// </summary>
        protected readonly bool _strictMode;
        public _JsonDeserializerConverter(bool strictMode)
        {
            this._strictMode = strictMode;
        }
        /// <summary>
        /// Accepts every element; subclasses override this to narrow what they take.
        /// </summary>
        public virtual bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return true;
        }
        public abstract T _fromJson(JsonElement json, IJsonDeserializerContext context);
        /// <summary>
        /// Outside strict mode this does nothing, so callers must still return false themselves to
        /// reject the value.
        /// </summary>
        protected void _processError(object value, IJsonDeserializerContext settings, ErrorCode errorCode = ErrorCode.UnexpectedValue)
        {
            if (this._isStrictMode(settings))
                throw new OptionError(errorCode, value);
        }
        protected bool _isStrictMode(IJsonDeserializerContext settings)
        {
            // The context wins when it sets a value: constructor true with context false gives
            // false, while a null context or an unset context flag gives the constructor's value.
            return settings?._strictMode == null ? this._strictMode : settings._strictMode.Value;
        }
    }

    public class _JsonIntegerConverter : _BaseJsonNumberConverter<int>
    {
        public _JsonIntegerConverter(bool strictMode) : base(strictMode) { }
        /// <summary>
        /// A JSON null is rejected quietly, before any error is reported. Any other value that
        /// fails the base number check or the integer test reports UnexpectedInt32. For example,
        /// 2.5 throws in strict mode and returns false otherwise.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.IsNull())
                return false;
            if (base._canConvert(json, context))
                if (_Utility._isInteger(json.JsonNumberToDouble()))
                    return true;
            this._processError(json, context, ErrorCode.UnexpectedInt32);
            return false;
        }
        public override int _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var value = json.JsonNumberToDouble();
            // The integer test is repeated so the cast below never truncates; 2.5 reaching here
            // without a prior check throws RuntimeError.
            if (_Utility._isInteger(value))
                return (int)value;
            throw new RuntimeError(ErrorCode.JsonValueIsInvalid, json);
        }
        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaIntegerDescription(
                min: null,
                max: null,
                exclusiveMin: false,
                exclusiveMax: false
            );
        }
    }

    public class _JsonNullConverter : _JsonDeserializerConverter<object>, IWithJsonSchemaDescription
    {
        /// <summary>
        /// The value returned for a JSON null; it stays null when no default is given.
        /// </summary>
        private object _defaultValue;
        public _JsonNullConverter(bool strictMode, object defaultValue = null) : base(strictMode)
        {
            this._defaultValue = defaultValue;
        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.IsNull())
            {
                // A null is refused only when a default exists and the context explicitly sets
                // strict mode; the constructor flag is not consulted. Because context is
                // dereferenced once a default is set, a non-null context is needed in that case.
                if (this._defaultValue != null && context._strictMode != null && context._strictMode.Value)
                {
                    this._processError(json, context, ErrorCode.UnexpectedNull);
                    return false;
                }
                // Without a default, or without explicit strictness, null is accepted and
                // _fromJson yields the default.
                return true;
            }
            // Any non-null value is rejected without reporting an error.
            return false;
        }
        public override object _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.IsNull())
                return this._defaultValue;
            throw new RuntimeError(ErrorCode.JsonValueIsInvalid, json);
        }
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return _JsonSchemaNullDescription._jsonSchemaNullDescription;
        }
    }

    public class _JsonNumberConverter : _BaseJsonNumberConverter<double>
    {
        public _JsonNumberConverter(bool strictMode) : base(strictMode) { }
        /// <summary>
        /// Rejections are reported as UnexpectedNumber only for non-null values; a JSON null just
        /// yields false.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            var result = base._canConvert(json, context);
            if (!result) {
                if (!json.IsNull())
                    this._processError(json, context, ErrorCode.UnexpectedNumber);
            }
            return result;
        }
        public override double _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return json.JsonNumberToDouble();
        }
    }

    public class _JsonNumberEnumConverter : _JsonDeserializerConverter<int>, IWithJsonSchemaDescription
    {
        private readonly Type _enumType;
        /// <summary>
        /// Built on the first call to _getJsonSchemaDescription and cached; null means not built
        /// yet.
        /// </summary>
        private IJsonSchemaNumberEnumDescription _jsonSchemaNumberEnumDescription;
        public _JsonNumberEnumConverter(bool strictMode, Type enumType) : base(strictMode)
        {
            this._enumType = enumType;
            this._jsonSchemaNumberEnumDescription = null;
        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // Non-numbers are rejected without error. A number must resolve to a member of
            // _enumType, otherwise UnexpectedNumberEnum is reported.
            if (json.IsNumber())
            {
                if (_EnumExtension._toEnumValueOrNull(json, this._enumType) != null)
                    return true;
                this._processError(json, context, ErrorCode.UnexpectedNumberEnum);
                return false;
            }
            return false;
        }

        public override int _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.IsNumber())
            {
                var value = _EnumExtension._toEnumValueOrNull(json, this._enumType);
                if (value != null)
                    return (int)value;
            }
            throw new RuntimeError(ErrorCode.JsonValueIsInvalid, json);
        }
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            // Each enum string name is converted back to its value. Only names that resolve are
            // added as doubles, and the result is cached so later calls reuse it.
            if (this._jsonSchemaNumberEnumDescription == null)
            {
                var enumType = this._enumType;
                var enumValues = new List<double>();
                foreach (var v in enumType._getEnumStringValues())
                {
                    var value = _EnumExtension._toEnumValueOrNull(v, enumType);
                    if (value != null)
                        enumValues.push((double)value);
                }

                this._jsonSchemaNumberEnumDescription = new _JsonSchemaNumberEnumDescription(enumValues);
            }
            return this._jsonSchemaNumberEnumDescription;
        }
    }

    public class _JsonNumberIntegerArrayConverter : _BaseJsonNumberConverter<List<int>>
    {
        public _JsonNumberIntegerArrayConverter(bool strictMode) : base(strictMode) { }
        /// <summary>
        /// A number is accepted and later wrapped as a one-item list. A non-integer reports
        /// UnexpectedInt32, which throws in strict mode. In non-strict mode a fraction such as 2.7
        /// is still accepted, while NaN is rejected.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                var value = json.JsonNumberToDouble();
                if (!_Utility._isInteger(value))
                {
                    this._processError(json, context, ErrorCode.UnexpectedInt32);
                    if (Functions.isNaN(value) || this._isStrictMode(context))
                        return false;
                }
                return true;
            }
            return false;
        }
        public override List<int> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Floor, not truncation: 2.7 gives 2, -2.5 gives -3, and the result is the list {2} or
            // {-3}.
            var value = (int)TypeScript.Math.floor(json.JsonNumberToDouble());
            return new List<int> { value };
        }
        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaIntegerDescription(
                min: null,
                max: null,
                exclusiveMin: false,
                exclusiveMax: false
            );
        }
    }

    public class _JsonNumberNullableNumberArrayConverter : _BaseJsonNumberConverter<List<double?>>
    {
        public _JsonNumberNullableNumberArrayConverter(bool strictMode) : base(strictMode) { }
        /// <summary>
        /// Accepted values are decided by the base number check; the number becomes the only item
        /// of the list.
        /// </summary>
        public override List<double?> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var value = json.JsonNumberToDouble();
            return new List<double?> { value };
        }
    }

    public class _JsonObjectObjectArrayConverter : _BaseJsonObjectConverter<List<object>>
    {
        public _JsonObjectObjectArrayConverter(bool strictMode) : base(strictMode) { }
        public override List<object> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // The single object is wrapped in a one-element JsonElement list so the array
            // deserializer can process it.
            return new List<JsonElement> { json }._deserializeArrayOfObject();
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaObjectDescription(new List<string>());
        }
    }

    public class _JsonObjectOptionArrayConverter : _BaseJsonObjectConverter<List<IOption>>
    {
        private readonly string _optionType;
        private readonly bool _emptyObjectAsEmptyArray;
        private readonly bool _emptyJsonObjectAsNull;
        public _JsonObjectOptionArrayConverter(bool strictMode, string optionType, bool emptyJsonObjectAsNull = false, bool emptyObjectAsEmptyArray = false) : base(strictMode)
        {
            this._optionType = optionType;
            this._emptyJsonObjectAsNull = emptyJsonObjectAsNull;
            this._emptyObjectAsEmptyArray = emptyObjectAsEmptyArray;
        }
        /// <summary>
        /// When both flags are set, the empty-array check runs first, so {} yields an empty list
        /// rather than null.
        /// </summary>
        public override List<IOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.IsObject())
            {
                if (this._emptyObjectAsEmptyArray)
                    if (json.IsEmptyObject())
                        return new List<IOption>();
                if (this._emptyJsonObjectAsNull)
                    if (json.IsEmptyObject())
                        return null;
                // A non-empty object, or {} with both flags off, is built by Factory as
                // _optionType and returned as a one-item list. Non-objects throw RuntimeError.
                var value = Factory.Create(this._optionType, json, context);
                return new List<IOption> { value };
            }
            throw new RuntimeError(ErrorCode.JsonValueIsInvalid, json);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The schema refers to the option type by its name rather than describing its fields
            // inline.
            return new _JsonSchemaRefDescription(this._optionType);
        }
    }

    public class _JsonObjectOptionConverter : _BaseJsonObjectConverter<IOption>
    {
        private readonly string _optionType;
        private readonly bool _emptyJsonObjectAsNull;
        public _JsonObjectOptionConverter(bool strictMode, string optionType, bool emptyJsonObjectAsNull = false) : base(strictMode)
        {
            this._optionType = optionType;
            this._emptyJsonObjectAsNull = emptyJsonObjectAsNull;
        }
        public override IOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.IsObject())
            {
                // With the flag set, {} becomes null; otherwise even an empty object is passed to
                // Factory as _optionType.
                if (this._emptyJsonObjectAsNull)
                    if (json.IsEmptyObject())
                        return null;
                return Factory.Create(this._optionType, json, context);
            }
            throw new RuntimeError(ErrorCode.JsonValueIsInvalid, json);
        }
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaRefDescription(this._optionType);
        }
    }

    public class _JsonStringConverter : _BaseJsonStringPatternConverter<string>
    {
        /// <summary>
        /// The pattern and ignoreCase settings go to the base check; _fromJson returns the string
        /// unchanged.
        /// </summary>
        public _JsonStringConverter(bool strictMode, string pattern=null, bool ignoreCase=false) : base(strictMode, pattern, ignoreCase) { }
        public override string _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return json.JsonStringToString();
        }
    }

    public class _JsonStringEnumConverter : _BaseJsonStringEnumConverter<int>
    {
        private Type _enumType;
        public _JsonStringEnumConverter(bool strictMode, Type enumType) : base(strictMode, null, ErrorCode.UnexpectedStringEnum)
        {
            this._enumType = enumType;
        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // Membership in _enumType is checked by the base's _isValidEnumTypeMember, which also
            // handles error reporting.
            return this._isValidEnumTypeMember(this._enumType, json, context);
        }
        public override int _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Non-strings and names that do not resolve to a member of _enumType throw
            // RuntimeError.
            if (json.IsString())
            {
                var value = _EnumExtension._toEnumValueOrNull(json, this._enumType);
                if (value != null)
                    return (int)value;
            }
            throw new RuntimeError(ErrorCode.JsonValueIsInvalid, json);
        }
        protected override IJsonSchemaStringEnumDescription _createJsonSchemaDescription()
        {
            // The schema lists the enum's string names as the allowed values.
            return new _JsonSchemaStringEnumDescription(this._enumType._getEnumStringValues());
        }
    }

    public class _JsonStringStringArrayConverter : _BaseJsonStringPatternConverter<List<string>>
    {
        private readonly string _separator;
        /// <summary>
        /// No pattern is passed and matching is case-sensitive, so any string passes the pattern
        /// check.
        /// </summary>
        public _JsonStringStringArrayConverter(bool strictMode, string separator = null) : base(strictMode, null, false)
        {
            this._separator = separator;
        }
        public override List<string> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var value = json.JsonStringToString();
            // With a separator, the string is split by the escape-aware splitter, and each piece
            // is trimmed and then normalized. Without one, the whole string becomes the only item.
            if (this._separator != null)
            {
                var items = new List<string>();
                foreach (var v in _EscapedCharacterStringUtility._split(value, this._separator))
                {
                    var item = _EscapedCharacterStringUtility._normalize(_EscapedCharacterStringUtility._trim(v));
                    items.push(item);
                }
                return items;
            }
            return new List<string> { value };
        }
    }
}
