/*
 * Deserializes a JSON array into a list of filter encoding options. The base array converter
 * handles each item, using an object item converter built with this instance's strict-mode flag.
 * The schema allows each item to be either the filter encoding object schema or null.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public class _JsonArrayFilterEncodingOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IFilterEncodingOption>
    {
        public _JsonArrayFilterEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem) { }

        protected override IJsonDeserializerConverter<IFilterEncodingOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectFilterEncodingOptionConverter(this._strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            List<IJsonSchemaDescription> oneOf = new List<IJsonSchemaDescription>();
            ArrayExtension.push(oneOf, new _JsonObjectFilterEncodingOptionConverter(this._strictMode)._getJsonSchemaDescription());
            ArrayExtension.push(oneOf, _JsonSchemaNullDescription._jsonSchemaNullDescription);
            return new _JsonSchemaArrayDescription(oneOf);
        }

        public override List<IFilterEncodingOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<IFilterEncodingOption> filterEncodingOptions = base._fromJson(json, context);
            // Entries the base converter returned as null are dropped, so the list holds only
            // non-null options even though the schema accepts null items.
            return ArrayExtension.filter(filterEncodingOptions, f => f != null);
        }
    }
}
