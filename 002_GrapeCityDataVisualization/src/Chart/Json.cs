/*
 * Base converters for JSON arrays during option deserialization. _BaseJsonArrayConverter accepts
 * any array and offers validation helpers for number and object arrays; these check elements only
 * in strict mode and report problems through _processError. It also caches its schema description
 * after the first request. _BaseJsonArrayOptionArrayConverter checks each non-null element with
 * the base option converter and builds a list of options, keeping or dropping null items depending
 * on acceptNullItem.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonArrayConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        private IJsonSchemaArrayDescription _jsonSchemaDescription;

        public _BaseJsonArrayConverter(bool strictMode):base(strictMode)
        {
            // Left null so that the first _getJsonSchemaDescription call creates the description.
            _jsonSchemaDescription = null!;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context )
        {
            return json._isArray();
        }

        /// <summary>
        /// Returns false for a non-array and true for any array outside strict mode. In strict mode
        /// a non-number element reports TypeMismatch and fails, while a null element only reports
        /// NotNull when context._strictMode is true and is still accepted.
        /// </summary>
        protected bool _validateJsonNumberArray(JsonElement json, IJsonDeserializerContext context,int? expectedLength = default)
        {
            if (!json._isArray())
            { 
                return false;
            } 

            if (!_isStrictMode(context))
            {
                return true;
            }

            List<JsonElement> jsonArray = json._jsonArrayElements();

            if(expectedLength.HasValue)
            {                    
                // When a length is given, a mismatch fails only if context._strictMode is true;
                // otherwise just the first expectedLength elements are checked, so expected 2 on
                // [1, 2, "x"] passes because "x" is cut off.
                var lengthConsistent = jsonArray.Count == expectedLength!.Value;
                if(!lengthConsistent && context._strictMode == true)
                {
                    _processError(json,context,ErrorCode.TypeMismatch);
                    return false;
                }

                jsonArray = jsonArray.slice(0,expectedLength!.Value);                                
            }

            foreach (JsonElement element in jsonArray)
            {
                if (element._isNull())
                {
                    if (context._strictMode != null)
                    {
                        if (context._strictMode!.Value)
                        {
                            _processError(element, context, ErrorCode.NotNull);
                        }
                    }
                    continue;
                }

                if (!element._isNumber())
                {
                    _processError(element,context,ErrorCode.TypeMismatch);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the same gate as the number check: non-arrays fail and non-strict arrays pass. In
        /// strict mode any element that is neither null nor a JSON object reports TypeMismatch and
        /// fails.
        /// </summary>
        protected bool _validateJsonObjectArray(JsonElement json, IJsonDeserializerContext context )
        {
            if ( !json._isArray())
            {
                return false;
            }

            if (!_isStrictMode(context))
            {
                return true;
            }

            foreach (var element in json._jsonArrayElements())
            {
                // 是否允许对象数组中出现null
                if (element._isNull())
                {
                    continue;
                }

                if (!element._isJsonElementObject())
                {
                    _processError(element, context, ErrorCode.TypeMismatch);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Creates the description once through the subclass and returns the cached instance on
        /// later calls.
        /// </summary>
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if(this._jsonSchemaDescription == null)
            {
                this._jsonSchemaDescription = this._createJsonSchemaDescription();
            }
            return this._jsonSchemaDescription;
        }

        protected abstract IJsonSchemaArrayDescription _createJsonSchemaDescription();
    }

    public abstract class _BaseJsonArrayOptionArrayConverter<T> : _BaseJsonOptionArrayConverter<T> 
        where T:IOption
    {
        public _BaseJsonArrayOptionArrayConverter(bool strictMode,bool acceptNullItem=true) : base(strictMode,acceptNullItem)
        {

        }

        /// <summary>
        /// An array is accepted outright outside strict mode. In strict mode every non-null element
        /// must pass the base option check, and null elements are skipped, after reporting NotNull
        /// when nulls are not accepted and context._strictMode is true.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isArray())
            {
                if (!_isStrictMode(context))
                {
                    return true;
                }

                foreach (JsonElement element in json._jsonArrayElements())
                {
                    // 对于数组中出现null的情况，如果本身我们不允许出现null，则严格模式报错
                    if (element._isNull())
                    {
                        if (!this.__acceptNullItem)
                        {
                            if (context._strictMode != null)
                            {
                                if (context._strictMode!.Value)
                                {
                                    _processError(element, context, ErrorCode.NotNull);
                                }
                            }
                        }
                        continue;
                    }
                    if (!base._canConvert(element, context))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null items, and items whose conversion yields null, become default entries when nulls
        /// are accepted and are dropped otherwise; so [a, null, b] gives three entries in the first
        /// case and two in the second.
        /// </summary>
        public override List<T> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var result = new List<T>();

            var jsonArray =json._jsonArrayElements();

            // Read once before the loop, so every item uses the same setting.
            var acceptNullItem = this.__acceptNullItem;

            foreach (var item in jsonArray)
            {
                if (item._isNull())
                {
                    if (acceptNullItem)
                    {
                        result.push(default!);
                    }
                }
                else
                {
                    var itemAsOption = this._convert(item, context);
                    if (itemAsOption == null)
                    {
                        if (acceptNullItem)
                        {
                            result.push(default!);
                        }
                    }
                    else
                    {
                        result.push(itemAsOption);
                    }
                }
            }

            return result;
        }
    }
}
