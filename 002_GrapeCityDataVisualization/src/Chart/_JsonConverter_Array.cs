/*
 * Converters that turn a JSON array into typed lists of ints, nullable doubles, doubles, plain
 * objects, options or strings. Each one pairs a _canConvert check with a _fromJson that builds the
 * list, and a _createJsonSchemaDescription that lists the allowed item schemas. The _canConvert
 * check defers to the base array converter and then, in most converters, inspects the items. Bad
 * items are passed to _processError, and bad item types also make the check return false. Invalid
 * items are handled differently per converter: some are skipped, some keep their place as null,
 * and one converter drops the whole result.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Integer list converter. Null items are tolerated, and in _fromJson they are skipped, so [1,
    /// null, 3] yields [1, 3].
    /// </summary>
    public class _JsonArrayIntegerArrayConverter
        : _BaseJsonArrayConverter<List<int>>
    {
        public _JsonArrayIntegerArrayConverter(bool strictMode)
            : base(strictMode)
        {

        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                // Items are only examined after the base check passes. A non-number item stops the
                // check with false.
                foreach (var jsonItem in json.EnumerateArray())
                {
                    if (jsonItem._isNull())
                    {
                        // This reads the context's own flag rather than _isStrictMode, so a
                        // context without a strict setting does not report a null item even when
                        // the converter was built strict.
                        if (context._strictMode != null && context._strictMode == true)
                        {
                            this._processError(jsonItem, context, ErrorCode.UnexpectedValue);
                        }
                    }
                    else if (!jsonItem._isNumber())
                    {
                        this._processError(jsonItem, context, ErrorCode.UnexpectedValue);
                        return false;
                    }
                    else
                    {
                        var number = jsonItem._getNumber();
                        // NaN is rejected in every mode. A fractional value such as 2.5 is
                        // rejected only when the context sets strict mode; otherwise it passes and
                        // is rounded down in _fromJson.
                        if (Double.IsNaN(number) || (context._strictMode != null && context._strictMode == true && !_Utility._isInteger(number)))
                        {
                            this._processError(jsonItem, context, ErrorCode.UnexpectedValue);
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        public override List<int> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var jsonArray = new List<int>();

            foreach (var jsonItem in json.EnumerateArray())
            {
                if (!jsonItem._isNull())
                {
                    var number = jsonItem._getNumber();
                    // Math.floor is applied before the int cast, so 2.7 becomes 2.
                    jsonArray.push(((int)GrapeCity.DataVisualization.TypeScript.Math.floor(number)));
                }
            }

            return jsonArray;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var items = new List<IJsonSchemaDescription>();
            // The schema lists only an integer item, even though null items pass _canConvert.
            items.push(new _JsonSchemaIntegerDescription(null, null, false, false));
            return new _JsonSchemaArrayDescription(items);
        }
    }

    /// <summary>
    /// Nullable number list converter. Item positions are kept, and anything that is not a usable
    /// number becomes null.
    /// </summary>
    public class _JsonArrayNullableNumberArrayConverter
        : _BaseJsonArrayConverter<List<double?>>
    {
        public _JsonArrayNullableNumberArrayConverter(bool strictMode)
            : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                // Outside strict mode the items are not inspected at all, and _fromJson maps
                // whatever is there to numbers or nulls.
                if (!_isStrictMode(context))
                {
                    return true;
                }

                foreach (var jsonItem in json.EnumerateArray())
                {
                    if (jsonItem._isNull())
                    {
                        continue;
                    }

                    if (!jsonItem._isNumber())
                    {
                        _processError(jsonItem, context);
                        return false;
                    }

                    // In strict mode a number item passes only when its value is not NaN, and any
                    // string, boolean or object item fails the check.
                    if (!Double.IsNaN(jsonItem._getNumber()))
                    {
                        continue;
                    }

                    _processError(jsonItem, context);
                    return false;
                }
                return true;
            }

            return false;
        }

        public override List<double?> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var array = new List<double?>();
            foreach (var jsonItem in json.EnumerateArray())
            {
                // Non-number items, nulls included, become null, so [1, "a", null] yields [1,
                // null, null].
                if (!jsonItem._isNumber())
                {
                    array.push(null);
                    continue;
                }

                var number = jsonItem._getNumber();
                if (Double.IsNaN(number))
                {
                    array.push(null);
                    continue;
                }

                array.push(number);
            }
            return array;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var items = new List<IJsonSchemaDescription>();
            // The item schema is null or number, matching the two kinds of value that _fromJson
            // emits.
            items.push(new _JsonSchemaNullDescription());
            items.push(new _JsonSchemaNumberDescription(null, null, false, false));
            return new _JsonSchemaArrayDescription(items);
        }
    }

    public class _JsonArrayNumberArrayConverter
                : _BaseJsonArrayConverter<List<double>>
    {
        /// <summary>
        /// When this is true, non-number items are dropped. When it is false, a single such item
        /// makes _fromJson return null for the whole list.
        /// </summary>
        private readonly bool _skipInvalidTypeItem;
        public _JsonArrayNumberArrayConverter(bool strictMode, bool skipInvalidTypeItem = false)
            : base(strictMode)
        {
            this._skipInvalidTypeItem = skipInvalidTypeItem;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // All item checking is left to _validateJsonNumberArray.
            return this._validateJsonNumberArray(json, context);
        }

        public override List<double> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            double value = default;
            List<double> _out = new List<double>();
            var items = json.EnumerateArray();
            var skipInvalidTypeItem = this._skipInvalidTypeItem;
            foreach (var item in items)
            {
                if (item._isNumber())
                {
                    value = item._getNumber();
                    _out.push(value);
                    continue;
                }

                // Nulls also count as invalid items here. For example, [1, "x", 2] gives [1, 2]
                // when skipping and null otherwise.
                if (!skipInvalidTypeItem)
                {
                    return null;
                }
            }
            return _out;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var items = new List<IJsonSchemaDescription>();
            items.push(new _JsonSchemaNumberDescription(null, null, false, false));
            return new _JsonSchemaArrayDescription(items);
        }
    }

    /// <summary>
    /// Object list converter with no item check beyond the base _canConvert.
    /// </summary>
    public class _JsonArrayObjectArrayConverter
        : _BaseJsonArrayConverter<List<object>>
    {
        public _JsonArrayObjectArrayConverter(bool strictMode)
            : base(strictMode) { }

        public override List<object> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // The raw element list is handed to JsonOption._toData, which produces the result.
            return JsonOption._toData(json.EnumerateArray().ToList());
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            // An empty item list is given for the schema.
            return new _JsonSchemaArrayDescription(new List<IJsonSchemaDescription>());
        }
    }

    public class _JsonArrayOptionArrayConverter
        : _BaseJsonArrayConverter<List<IOption>>
    {
        /// <summary>
        /// Names the option type used both to build each item and as the schema reference.
        /// </summary>
        private readonly string _optionType;
        public _JsonArrayOptionArrayConverter(bool strictMode, string optionType)
            : base(strictMode)
        {
            this._optionType = optionType;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return this._validateJsonObjectArray(json, context);
        }

        public override List<IOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var _out = new List<IOption>();
            var optionType = this._optionType;
            foreach (var jsonItem in json.EnumerateArray())
            {
                // Non-object items are dropped, so the result can be shorter than the input array.
                if (jsonItem._isObject())
                {
                    _out.push(JsonOption.toOption<IOption>(optionType, jsonItem, context));
                }
            }
            return _out;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var items = new List<IJsonSchemaDescription>();
            // The schema allows null items or a reference to the option type, but _fromJson leaves
            // nulls out of the list.
            items.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            items.push(new _JsonSchemaRefDescription(this._optionType));
            return new _JsonSchemaArrayDescription(items);
        }
    }

    public class _JsonArrayStringArrayConverter
        : _BaseJsonArrayConverter<List<string>>
    {
        /// <summary>
        /// Controls whether null items are reported in strict mode and whether the schema lists
        /// null as an allowed item.
        /// </summary>
        private readonly bool _acceptNullItem;
        public _JsonArrayStringArrayConverter(bool strictMode, bool acceptNullItem = true)
            : base(strictMode)
        {
            this._acceptNullItem = acceptNullItem;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                // Outside strict mode the items are not inspected.
                if (!_isStrictMode(context))
                {
                    return true;
                }
                var items = json.EnumerateArray();
                var acceptNullItem = this._acceptNullItem;
                foreach (var item in items)
                {
                    if (item._isNull())
                    {
                        // A null is reported only when the context itself sets strict mode, not
                        // from the converter flag alone. After reporting, the loop continues
                        // rather than returning false.
                        if (!acceptNullItem && context._strictMode != null && context._strictMode == true)
                        {
                            this._processError(item, context, ErrorCode.UnexpectedValue);
                        }
                    }
                    else if (!(item._isString()))
                    {
                        // Any item that is neither null nor a string fails the check.
                        this._processError(item, context, ErrorCode.UnexpectedValue);
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        public override List<string> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            string item = default;
            var _out = new List<string>();
            var items = json.EnumerateArray();
            foreach (var jsonItem in items)
            {
                // Non-string items become null so positions are kept: ["a", 1, null] gives ["a",
                // null, null].
                if (jsonItem._isString())
                {
                    item = jsonItem._getString();
                    _out.push(item);
                }
                else
                {
                    _out.push(null);
                }
            }
            return _out;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var items = new List<IJsonSchemaDescription>();
            // The null item schema is listed only when null items are accepted; the string pattern
            // schema is always present.
            if (this._acceptNullItem)
            {
                items.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            }
            items.push(new _JsonSchemaStringPatternDescription(null));
            return new _JsonSchemaArrayDescription(items);
        }
    }
}
