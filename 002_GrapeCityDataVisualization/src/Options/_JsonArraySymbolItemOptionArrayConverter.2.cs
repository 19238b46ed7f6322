/*
 * Converts a JSON array into a list of symbol item options, creating item converters for object
 * and string items from the shared strict mode. No number item converter is supplied here.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArraySymbolItemOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<ISymbolItemOption>
    {
        /// <summary>
        /// acceptNullItem defaults to true and is passed straight to the base class.
        /// </summary>
        public _JsonArraySymbolItemOptionArrayConverter(bool strictMode, bool acceptNullItem = true) :
            base(strictMode, acceptNullItem)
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
        /// The schema lists the null, object and string item descriptions, built from new converter
        /// instances. Null appears whatever acceptNullItem is set to.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var descriptions = new List<IJsonSchemaDescription>();
            descriptions.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            descriptions.push(new _JsonObjectSymbolItemOptionConverter(_strictMode)._getJsonSchemaDescription());
            descriptions.push(new _JsonStringSymbolItemOptionConverter(_strictMode)._getJsonSchemaDescription());

            return new _JsonSchemaArrayDescription(descriptions);
        }
    }
}
