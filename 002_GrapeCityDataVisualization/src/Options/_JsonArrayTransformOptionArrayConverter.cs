/*
 * Reads a JSON array of transform definitions into ITransformOption values. Only object elements
 * get a converter here: the transform object converter, created with this converter's strict mode.
 * The schema allows null or transform-object items, and null items are admitted by default through
 * acceptNullItem.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayTransformOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<ITransformOption>
    {
        public _JsonArrayTransformOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<ITransformOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectTransformOptionConverter(_strictMode);
        }

        /// <summary>
        /// Uses a fresh object converter only to get its schema fragment, so the schema and the
        /// factory above describe the same item type.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var schemaItemDescriptions = new List<IJsonSchemaDescription>();
            schemaItemDescriptions.push(
                _JsonSchemaNullDescription._jsonSchemaNullDescription
            );
            schemaItemDescriptions.push(
                (new _JsonObjectTransformOptionConverter(_strictMode)).
                _getJsonSchemaDescription()

            );

            return new _JsonSchemaArrayDescription(schemaItemDescriptions);
        }
    }
}
