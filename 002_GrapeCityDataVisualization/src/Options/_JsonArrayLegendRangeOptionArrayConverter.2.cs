/*
 * Turns a JSON array of objects into legend range options. _canConvert accepts the input only when
 * it validates as an array of objects. _fromJson builds one _LegendRangeOption per item by copying
 * its properties over from the JSON element, and the schema points each item at the LegendRange
 * definition.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public class _JsonArrayLegendRangeOptionArrayConverter : _BaseJsonArrayConverter<List<ILegendRangeOption>>
    {
        public _JsonArrayLegendRangeOptionArrayConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return this._validateJsonObjectArray(json, context);
        }

        public override List<ILegendRangeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            _LegendRangeOption legendRangeOption;
            var legendRangeOptions = new List<ILegendRangeOption>();

            foreach (var jsonItem in JsonElementUtils._validateJsonElementToArray(json))
            {
                // A non-object item makes the whole conversion return null instead of being
                // skipped.
                if (!JsonElementUtils._isJsonElementObject(jsonItem)) return null;
                // If an item is a JSON null value, the loop stops and the options gathered so far
                // are returned; later items are ignored.
                if (JsonElementUtils._isJsonNullValue(jsonItem)) break;
                // Each item gets a fresh option in the context's strict mode, then its properties
                // are filled from the JSON object.
                legendRangeOption = new _LegendRangeOption(null, context._strictMode);
                ConverterUtils._convertJsonElementPropertyToObject(legendRangeOption, jsonItem, context);
                ArrayExtension.push(legendRangeOptions, legendRangeOption);
            }

            return legendRangeOptions;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var oneOf = new List<IJsonSchemaDescription>();
            ArrayExtension.push(oneOf, new _JsonSchemaRefDescription("#/definitions/LegendRange"));
            return new _JsonSchemaArrayDescription(oneOf);
        }
    }
}
