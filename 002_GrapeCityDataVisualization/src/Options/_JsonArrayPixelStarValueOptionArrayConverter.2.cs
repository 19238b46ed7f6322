/*
 * Converts a JSON array into a list of value options whose items may be objects, numbers or
 * strings. Each item kind gets its own item converter, created from the shared strict mode. Unlike
 * the percentage variant, this converter takes no range settings.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayPixelStarValueOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueOption>
    {
        public _JsonArrayPixelStarValueOptionArrayConverter(bool strictMode, bool acceptNullItem = true) :
            base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueOptionConverter(_strictMode);
        }

        /// <summary>
        /// Numbers go to the pixel converter, while strings go to the pixel/star converter below.
        /// </summary>
        protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberPixelValueOptionConverter(_strictMode);
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
        {
            return new _JsonStringPixelStarValueOptionConverter(_strictMode);
        }

        /// <summary>
        /// The schema lists the object, number, null and string item descriptions, each built from
        /// a new converter instance with the same strict mode.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var descriptions = new List<IJsonSchemaDescription>();
            descriptions.push(new _JsonObjectValueOptionConverter(_strictMode)._getJsonSchemaDescription());
            descriptions.push(new _JsonNumberPixelValueOptionConverter(_strictMode)._getJsonSchemaDescription());
            descriptions.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            descriptions.push(new _JsonStringPixelStarValueOptionConverter(_strictMode)._getJsonSchemaDescription());

            return new _JsonSchemaArrayDescription(descriptions);
        }
    }
}
