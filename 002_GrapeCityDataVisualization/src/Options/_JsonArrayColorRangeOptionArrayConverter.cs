/*
 * Deserializes a JSON array of objects into a list of color range options. Input is first
 * validated by _validateJsonObjectArray. _fromJson then builds one _ColorRangeOption per element,
 * created with no source value and the context's strict mode, and fills it from that element
 * through JsonOption.to.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayColorRangeOptionArrayConverter : _BaseJsonArrayConverter<List<IColorRangeOption>>
    {
        public _JsonArrayColorRangeOptionArrayConverter(bool strictMode)
            : base(strictMode)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return this._validateJsonObjectArray(json, context);
        }

        public override List<IColorRangeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var result = new List<IColorRangeOption>();
            // Reading stops at the first null or non-object element, so later elements are dropped
            // rather than skipped. For an array of an object, a null and another object, only the
            // first object is kept.
            foreach (var item in _JsonElementExtension._getArray(json))
            {
                if (_JsonElementExtension._isNull(item))
                {
                    break;
                }
                if (!_JsonElementExtension._isObject(item))
                {
                    break;
                }
                if (_JsonElementExtension._isUndefined(item))
                {
                    break;
                }
                JsonElement? value = null;
                var v = new _ColorRangeOption(value, context._strictMode);
                JsonOption.to(v, item, context);
                result.push(v);
            }
            return result;
        }

        /// <summary>
        /// The schema describes each array item by reference to the JsonElement type name.
        /// </summary>
        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaArrayDescription(new List<IJsonSchemaDescription> 
            {
                new _JsonSchemaRefDescription(typeof(JsonElement).Name)
            });
        }
    }
}
