/*
 * Reads a JSON array of symbol items into ISymbolItemOption values. Object elements go to the
 * symbol-item object converter and string elements to the symbol-item string converter; no number
 * converter is supplied here. The array schema combines a null description with the schema
 * fragments of those two converters, built with this converter's strict mode.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArraySymbolItemOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<ISymbolItemOption>
    {
        public _JsonArraySymbolItemOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<ISymbolItemOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectSymbolItemOptionConverter(_strictMode);
        }

        protected override IJsonDeserializerConverter<ISymbolItemOption> _createJsonStringItemConverter()
        {
            return new _JsonStringSymbolItemOptionConverter(_strictMode);
        }

        /// <summary>
        /// The schema's item types are null, object and string. These match the two factory methods
        /// above plus null items, which acceptNullItem allows by default.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var schemaItemDescriptions = new List<IJsonSchemaDescription>();
            schemaItemDescriptions.push(
                _JsonSchemaNullDescription._jsonSchemaNullDescription
            );

            schemaItemDescriptions.push(
                (new _JsonObjectSymbolItemOptionConverter(_strictMode)).
                _getJsonSchemaDescription());

            schemaItemDescriptions.push(
                (new _JsonStringSymbolItemOptionConverter(_strictMode)).
                _getJsonSchemaDescription());
            

            return new _JsonSchemaArrayDescription(schemaItemDescriptions);
        }
    }
}
