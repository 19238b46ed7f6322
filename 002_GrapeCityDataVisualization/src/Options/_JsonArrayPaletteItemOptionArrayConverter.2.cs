/*
 * Deserializes a JSON array of palette items. The base array converter sends object items to an
 * object converter and string items to a string converter, both given this instance's strict mode.
 * The schema lists three allowed item shapes: the object item schema, the string item schema and
 * null.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public class _JsonArrayPaletteItemOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IPaletteItemOption>
    {
        public _JsonArrayPaletteItemOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem) { }

        protected override IJsonDeserializerConverter<IPaletteItemOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectPaletteItemOptionConverter(this._strictMode);
        }

        /// <summary>
        /// This override lets string items in the array be converted as well as objects.
        /// </summary>
        protected override IJsonDeserializerConverter<IPaletteItemOption> _createJsonStringItemConverter()
        {
            return new _JsonStringPaletteItemOptionConverter(this._strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            List<IJsonSchemaDescription> oneOf = new List<IJsonSchemaDescription>();
            ArrayExtension.push(oneOf, new _JsonObjectPaletteItemOptionConverter(this._strictMode)._getJsonSchemaDescription());
            // The string-form schema comes from a separate array converter instance that is
            // created only to read its schema description.
            ArrayExtension.push(oneOf, new _JsonStringPaletteItemOptionArrayConverter(this._strictMode, null, false)._getJsonSchemaDescription());
            ArrayExtension.push(oneOf, _JsonSchemaNullDescription._jsonSchemaNullDescription);
            return new _JsonSchemaArrayDescription(oneOf);
        }
    }
}
