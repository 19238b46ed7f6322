/*
 * Checks and matches JSON arrays for converters whose option values are arrays, and lazily builds
 * the schema description that subclasses supply. _canConvert accepts any array. Subclasses call
 * _validateJsonNumberArray or _validateJsonObjectArray to check item types, and problems are
 * reported through _processError with option_type_wrong. Both validators return true early when
 * _isStrictMode rejects the context, so item checks only run in strict mode.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonArrayConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        /// <summary>
        /// Stays null until the first _getJsonSchemaDescription call fills it.
        /// </summary>
        private IJsonSchemaArrayDescription? _jsonSchemaDescription;

        protected abstract IJsonSchemaArrayDescription _createJsonSchemaDescription();

        public _BaseJsonArrayConverter(bool strictMode) : base(strictMode)
        {
            _jsonSchemaDescription = null;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return _JsonElementExtension._isArray(json);
        }

        /// <summary>
        /// Returns false for a non-array or for a non-null item that is not a number. Null and
        /// undefined items pass, and are reported only when the context's _strictMode is true. With
        /// expectedLength set, a length mismatch fails when _strictMode is true; otherwise the list
        /// is sliced to expectedLength before the item checks. Example: expectedLength 2 and [1, 2,
        /// "x"] with _strictMode not true checks only 1 and 2 and returns true.
        /// </summary>
        protected bool _validateJsonNumberArray(JsonElement json, IJsonDeserializerContext context, int? expectedLength = null)
        {
            if (!_JsonElementExtension._isArray(json))
            {
                return false;
            }
            if (!_isStrictMode(context))
            {
                return true;
            }

            var jsonElementList = _JsonElementExtension._getArray(json);
            if (expectedLength != null)
            {
                if (jsonElementList.Count != expectedLength)
                {
                    var strictMode = context._strictMode;
                    if (strictMode == true)
                    {
                        _processError(json, context, ErrorCode.option_type_wrong);
                        return false;
                    }
                    jsonElementList = jsonElementList.slice(0, expectedLength.Value);
                }
            }
            // A reported null item does not stop the loop; only a wrongly typed item ends the scan
            // with false.
            foreach (var item in jsonElementList)
            {
                if (_JsonElementExtension._isNull(item) || _JsonElementExtension._isUndefined(item))
                {
                    var strictMode = context._strictMode;
                    if (strictMode != null)
                    {
                        if (strictMode == true)
                        {
                            _processError(item, context, ErrorCode.option_type_wrong);
                        }
                    }
                }
                else
                {
                    if (!_JsonElementExtension._isNumber(item))
                    {
                        _processError(item, context, ErrorCode.option_type_wrong);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same pattern as the number check, but each non-null item must be a JSON object, and
        /// there is no length rule.
        /// </summary>
        protected bool _validateJsonObjectArray(JsonElement json, IJsonDeserializerContext context)
        {

            if (!_JsonElementExtension._isArray(json))
            {
                return false;
            }
            if (!_isStrictMode(context))
            {
                return true;
            }

            var jsonElementList = _JsonElementExtension._getArray(json);
            foreach (var item in jsonElementList)
            {
                if (_JsonElementExtension._isNull(item) || _JsonElementExtension._isUndefined(item))
                {
                    var strictMode = context._strictMode;
                    if (strictMode != null)
                    {
                        if (strictMode == true)
                        {
                            _processError(item, context, ErrorCode.option_type_wrong);
                        }
                    }
                }
                else
                {
                    if (!_JsonElementExtension._isObject(item))
                    {
                        _processError(item, context, ErrorCode.option_type_wrong);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Built once through the subclass's _createJsonSchemaDescription and returned again on
        /// later calls.
        /// </summary>
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (_jsonSchemaDescription == null)
            {
                _jsonSchemaDescription = _createJsonSchemaDescription();
            }
            return _jsonSchemaDescription;
        }
    }
}
