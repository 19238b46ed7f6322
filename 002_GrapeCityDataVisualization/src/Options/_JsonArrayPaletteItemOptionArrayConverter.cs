/*
 * Configures the shared option-array conversion for palette items. The base class takes strict
 * mode and whether null items are accepted, which defaults to true. It calls back into this class
 * for an object item converter and a string item converter, both built with the same strict mode.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayPaletteItemOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IPaletteItemOption>
    {
        public _JsonArrayPaletteItemOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem) { }

        protected override IJsonDeserializerConverter<IPaletteItemOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectPaletteItemOptionConverter(this._strictMode);
        }

        protected override IJsonDeserializerConverter<IPaletteItemOption> _createJsonStringItemConverter()
        {
            return new _JsonStringPaletteItemOptionConverter(this._strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            List<IJsonSchemaDescription> items = new List<IJsonSchemaDescription>();

            // The schema lists three accepted item forms: the string form described by a
            // _JsonStringPaletteItemOptionArrayConverter, the object form, and null.
            items.push(new _JsonStringPaletteItemOptionArrayConverter(this._strictMode, null, false)._getJsonSchemaDescription());

            items.push(new _JsonObjectPaletteItemOptionConverter(this._strictMode)._getJsonSchemaDescription());

            items.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);

            return new _JsonSchemaArrayDescription(items);
        }
    }
}
