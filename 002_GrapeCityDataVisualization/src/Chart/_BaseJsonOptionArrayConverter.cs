/*
 * Turns one JSON element into a list of option objects by delegating to up to three item
 * converters, one each for JSON objects, strings and numbers, which subclasses supply through the
 * create hooks. _canConvert and _convert test the element's kind in the same order, object then
 * string then number, and use the first kind that has a converter. Item converters and the schema
 * description are created on first use and cached in fields, so the subclass hooks run lazily
 * rather than in the constructor.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonOptionArrayConverter<T> : _JsonDeserializerConverter<List<T>>, IWithJsonSchemaDescription
        where T : class, IOption
    {
        /// <summary>
        /// When true, an element that no item converter turns into a value still yields a one-entry
        /// list holding null; when false it yields an empty list.
        /// </summary>
        protected readonly bool __acceptNullItem;

        /// <summary>
        /// These are cached results of the create hooks. Null means the hook has not run yet or
        /// returned null, and in either case the getter calls the hook again on the next use.
        /// </summary>
        private IJsonSchemaDescription _jsonSchemaDescription;
        private IJsonDeserializerConverter<T> _jsonObjectItemConverter;
        private IJsonDeserializerConverter<T> _jsonStringItemConverter;
        private IJsonDeserializerConverter<T> _jsonNumberItemConverter;

        protected abstract IJsonSchemaDescription _createJsonSchemaDescription();

        public _BaseJsonOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode)
        {
            this.__acceptNullItem = acceptNullItem;

            this._jsonSchemaDescription = null;
            this._jsonObjectItemConverter = null;
            this._jsonStringItemConverter = null;
            this._jsonNumberItemConverter = null;
        }

        /// <summary>
        /// Answers by asking the item converter for the element's JSON kind. An object, string or
        /// number without a matching converter gives false, and so does any other kind, such as an
        /// array, boolean or null. For example, a string element with only an object converter
        /// defined returns false without consulting any converter.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            IJsonDeserializerConverter<T>? jsonStringItemConverter = this._get_jsonStringItemConverter();
            IJsonDeserializerConverter<T>? jsonObjectItemConverter = this._get_jsonObjectItemConverter();
            IJsonDeserializerConverter<T>? jsonNumberItemConverter = this._get_jsonNumberItemConverter();

            if (_JsonElementExtension._isObject(json) && (jsonObjectItemConverter != null))
            {
                return jsonObjectItemConverter._canConvert(json, context);
            }

            if (_JsonElementExtension._isString(json) && (jsonStringItemConverter != null))
            {
                return jsonStringItemConverter._canConvert(json, context);
            }

            if (_JsonElementExtension._isNumber(json) && (jsonNumberItemConverter != null))
            {
                return jsonNumberItemConverter._canConvert(json, context);
            }

            return false;
        }

        /// <summary>
        /// Wraps the single result of _convert in a new list rather than iterating over array
        /// entries. If _convert yields null, the list stays empty unless __acceptNullItem is set,
        /// in which case null is pushed. That happens for a number when no number converter exists,
        /// or when the item converter itself returns null.
        /// </summary>
        public override List<T> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<T> results = new List<T>();
            T? result = this._convert(json, context);

            if (result == null)
            {
                if (this.__acceptNullItem)
                {
                    results.push(null);
                }
            }

            else
            {
                results.push(result);
            }

            return results;
        }

        /// <summary>
        /// Uses the same dispatch order as _canConvert but returns the item converter's _fromJson
        /// result. Kinds without a converter give default, which is null because T is a class.
        /// </summary>
        protected T? _convert(JsonElement json, IJsonDeserializerContext context)
        {
            IJsonDeserializerConverter<T>? jsonStringItemConverter = this._get_jsonStringItemConverter();
            IJsonDeserializerConverter<T>? jsonObjectItemConverter = this._get_jsonObjectItemConverter();
            IJsonDeserializerConverter<T>? jsonNumberItemConverter = this._get_jsonNumberItemConverter();

            if (_JsonElementExtension._isObject(json) && (jsonObjectItemConverter != null))
            {
                return jsonObjectItemConverter._fromJson(json, context);
            }

            if (_JsonElementExtension._isString(json) && (jsonStringItemConverter != null))
            {
                return jsonStringItemConverter._fromJson(json, context);
            }

            if (_JsonElementExtension._isNumber(json) && (jsonNumberItemConverter != null))
            {
                return jsonNumberItemConverter._fromJson(json, context);
            }

            return default;
        }

        /// <summary>
        /// The create hook is called only while the field is null, so a hook that returns null is
        /// asked again on every call. All three getters share this pattern.
        /// </summary>
        private IJsonDeserializerConverter<T>? _get_jsonObjectItemConverter()
        {
            if (this._jsonObjectItemConverter == null)
            {
                this._jsonObjectItemConverter = this._createJsonObjectItemConverter();
            }

            return this._jsonObjectItemConverter;
        }

        /// <summary>
        /// Returning null means JSON objects are not converted unless a subclass overrides this
        /// hook; the string and number hooks below default the same way.
        /// </summary>
        protected virtual IJsonDeserializerConverter<T>? _createJsonObjectItemConverter()
        {
            return null;
        }

        private IJsonDeserializerConverter<T>? _get_jsonStringItemConverter()
        {
            if (this._jsonStringItemConverter == null)
            {
                this._jsonStringItemConverter = this._createJsonStringItemConverter();
            }

            return this._jsonStringItemConverter;
        }

        protected virtual IJsonDeserializerConverter<T>? _createJsonStringItemConverter()
        {
            return null;
        }

        private IJsonDeserializerConverter<T>? _get_jsonNumberItemConverter()
        {
            if (this._jsonNumberItemConverter == null)
            {
                this._jsonNumberItemConverter = this._createJsonNumberItemConverter();
            }

            return this._jsonNumberItemConverter;
        }

        protected virtual IJsonDeserializerConverter<T>? _createJsonNumberItemConverter()
        {
            return null;
        }

        /// <summary>
        /// Builds the description from the abstract hook on the first request and returns the
        /// cached instance afterwards.
        /// </summary>
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (this._jsonSchemaDescription == null)
            {
                this._jsonSchemaDescription = this._createJsonSchemaDescription();
            }

            return this._jsonSchemaDescription;
        }
    }
}
