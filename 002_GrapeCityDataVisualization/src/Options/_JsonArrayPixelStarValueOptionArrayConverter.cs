/*
 * Reads a JSON array into a list of IValueOption through the shared array base class, using the
 * item converters supplied here: objects go to the value-option object converter, numbers to the
 * pixel number converter and strings to the pixel-star string converter. The same three converter
 * types, each built with this converter's strict mode, also provide schema fragments. Those
 * fragments are joined with a null description into one array schema.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayPixelStarValueOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// acceptNullItem defaults to true and is passed straight to the base class along with
        /// strictMode.
        /// </summary>
        public _JsonArrayPixelStarValueOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueOptionConverter(_strictMode);
        }


        protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberPixelValueOptionConverter(_strictMode);
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
        {
            return new _JsonStringPixelStarValueOptionConverter(_strictMode);
        }

        /// <summary>
        /// Each item converter is created anew only to read its schema description. This way the
        /// schema lists the same converter types, with the same strict mode, that the three factory
        /// methods return.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var schemaItemDescriptions = new List<IJsonSchemaDescription>();
            
            schemaItemDescriptions.push(
                _JsonSchemaNullDescription._jsonSchemaNullDescription
            );

            schemaItemDescriptions.push(
                (new _JsonStringPixelStarValueOptionConverter(_strictMode)).
                _getJsonSchemaDescription()

            );

            schemaItemDescriptions.push(
                (new _JsonNumberPixelValueOptionConverter(_strictMode)).
                _getJsonSchemaDescription()

            );

            schemaItemDescriptions.push(
                (new _JsonObjectValueOptionConverter(_strictMode)).
                _getJsonSchemaDescription()

            );

            return new _JsonSchemaArrayDescription(schemaItemDescriptions);
        }
    }
}
