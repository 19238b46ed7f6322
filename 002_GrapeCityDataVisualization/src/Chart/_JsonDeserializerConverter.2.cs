/*
 * Converts JSON elements into typed lists. _ArrayConverter accepts an array, or a single value it
 * wraps as a one-element list when casting is allowed. Its item type string then picks a list of
 * strings, doubles, booleans or data objects, and elements of the wrong kind go to _processError
 * and are not added. _toArrayOption runs a caller-supplied callback on each element and falls back
 * to a default when nothing is kept. _ArrayOptionConverter builds an IOption list by running a new
 * _OptionConverter on each element and dropping null results.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ArrayConverter : _JsonDeserializerConverter<object>
    {
        /// <summary>
        /// Matched against fixed keywords in _parseJsonArray; an unmatched value is only caught
        /// there, when parsing, as an AssertError.
        /// </summary>
        private string _itemType;
        /// <summary>
        /// When true, a non-null, non-array input is wrapped as a one-element list instead of being
        /// rejected with TypeMissMatch.
        /// </summary>
        private bool _castAsArray;

        public _ArrayConverter(bool strictMode, string itemType, bool castAsArray = true) : base(strictMode)
        {
            this._itemType = itemType;
            this._castAsArray = castAsArray;
        }

        /// <summary>
        /// Null input yields null and arrays go straight to the parser. Any other input is either
        /// wrapped, if casting is allowed, or reported as TypeMissMatch with a null result.
        /// </summary>
        public override object _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNull())
            {
                return null;
            }
            if (json._isArray())
            {
                return this._parseJsonArray(json._getArray(), this._itemType, context);
            }
            if (this._castAsArray)
            {
                List<JsonElement> jsonArray = new List<JsonElement>();
                // For this one item type only a JSON object may be wrapped, and other kinds fail
                // at once. For the remaining types any element is wrapped, and its kind is checked
                // later by the per-type parser.
                if (this._itemType == dq.j("", 62264))
                {
                    if (json._isObject())
                    {
                        jsonArray = new List<JsonElement>() { json };
                    }
                    else
                    {
                        this._processError(json, context, ErrorCode.TypeMissMatch);
                        return null;
                    }
                }
                else
                {
                    jsonArray = new List<JsonElement>() { json };
                }
                return this._parseJsonArray(jsonArray, this._itemType, context);
            }
            this._processError(json, context, ErrorCode.TypeMissMatch);
            return null;
        }

        /// <summary>
        /// An unknown item type throws instead of going through _processError, so strict mode does
        /// not govern it. An empty input list gives an empty typed list.
        /// </summary>
        private object _parseJsonArray(List<JsonElement> jsonArray, string itemType, IJsonDeserializerContext context)
        {
            if (itemType == dq.j("", 62625))
            {
                return this._parseStringArray(jsonArray, context);
            }

            if (itemType == dq.j("", 62443))
            {
                return this._parseNumberArray(jsonArray, context);
            }

            if (itemType == dq.j("", 59716))
            {
                return this._parseBooleanArray(jsonArray, context);
            }

            if (itemType == dq.j("", 60329))
            {
                return this._parseObjectArray(jsonArray);
            }

            throw new AssertError(ErrorCode.UnsupportedType);
        }

        /// <summary>
        /// Elements are checked one at a time. For example, with "a", 1 and "b", the result holds
        /// "a" and "b" and one ExpectString error is raised, provided _processError returns.
        /// </summary>
        private List<string> _parseStringArray(List<JsonElement> jsonArray, IJsonDeserializerContext context)
        {
            List<string> result = new List<string>();
            foreach (var json in jsonArray)
            {
                if (json._isString())
                {
                    var value = json._getString();
                    result.Add(value);
                }
                else
                {
                    this._processError(json, context, ErrorCode.ExpectString);
                }
            }
            return result;
        }

        private List<double> _parseNumberArray(List<JsonElement> jsonArray, IJsonDeserializerContext context)
        {
            List<double> result = new List<double>();
            foreach (var json in jsonArray)
            {
                if (json._isNumber())
                {
                    var value = json._getNumber();
                    result.Add(value);
                }
                else
                {
                    this._processError(json, context, ErrorCode.ExpectNumber);
                }
            }
            return result;
        }

        private List<bool> _parseBooleanArray(List<JsonElement> jsonArray, IJsonDeserializerContext context)
        {
            List<bool> result = new List<bool>();
            foreach (var json in jsonArray)
            {
                if (json._isBoolean())
                {
                    var value = json._getBoolean();
                    result.Add(value);
                }
                else
                {
                    this._processError(json, context, ErrorCode.ExpectBoolean);
                }
            }
            return result;
        }

        /// <summary>
        /// Hands the whole list to JsonOption._toData without per-element checks or the context.
        /// </summary>
        private List<object> _parseObjectArray(List<JsonElement> jsonArray)
        {
            return JsonOption._toData(jsonArray);
        }

        /// <summary>
        /// Null input returns defaultValue, and a lone non-array value is handled as a one-element
        /// array. When T is a non-nullable value type, item is never null, so filterOutNullItem has
        /// no effect.
        /// </summary>
        public static List<T> _toArrayOption<T>(JsonElement json, IJsonDeserializerContext settings, List<T> defaultValue, _ArrayOptionConverterCallback<T> converterCallback, bool filterOutNullItem = true)
        {
            if (json._isNull())
            {
                return defaultValue;
            }
            List<JsonElement> jsonArray = new List<JsonElement>();
            if (json._isArray())
            {
                jsonArray = json._getArray();
            }
            else
            {
                jsonArray = new List<JsonElement>() { json };
            }
            List<T> result = new List<T>();
            foreach (var jsonElement in jsonArray)
            {
                T item = converterCallback(jsonElement, settings);
                // Keeps the item unless it is null and null filtering is on.
                if (!(item == null && filterOutNullItem))
                {
                    result.Add(item);
                }
            }
            // An empty result, such as an empty array or one holding only filtered nulls, returns
            // defaultValue. Callers therefore cannot tell it apart from a missing value.
            if (result.Count > 0)
            {
                return result;
            }
            return defaultValue;
        }
    }

    public class _ArrayOptionConverter : _BaseOptionConverter<List<IOption>>
    {
        private string _optionType;

        public _ArrayOptionConverter(bool strictMode, string optionType) : base(strictMode)
        {
            this._optionType = optionType;
        }

        public override List<IOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNull())
            {
                return null;
            }
            List<JsonElement> jsonArray = new List<JsonElement>();
            if (json._isArray())
            {
                jsonArray = json._getArray();
            }
            else
            {
                jsonArray = new List<JsonElement>() { json };
            }
            List<IOption> result = new List<IOption>();
            foreach (var jsonElement in jsonArray)
            {
                // A new converter is made for each element with the same strict mode and option
                // type. Elements that convert to null are dropped, so a null input returns null
                // but an all-failing array returns an empty list.
                IOption item = new _OptionConverter(this._strictMode, this._optionType,
                    false, false, ErrorCode.TypeMissMatch)._fromJson(jsonElement, context);
                if (item != null)
                {
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
