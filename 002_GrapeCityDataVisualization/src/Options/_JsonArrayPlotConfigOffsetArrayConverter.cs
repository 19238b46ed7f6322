/*
 * Reads a JSON array of offset entries into IValueOption items and trims the result to at most two
 * entries. Object elements are handled by the value-option object converter. The schema allows
 * null or object items and passes 2 as a further bound.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayPlotConfigOffsetArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueOption>
    {
        public _JsonArrayPlotConfigOffsetArrayConverter(bool strictMode) : base(strictMode)
        {
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueOptionConverter(_strictMode);
        }


        /// <summary>
        /// The base class reads every element, and the count is checked only afterwards, so extra
        /// entries are still converted before being cut. For example, a four-element array yields
        /// four items from the base, and splice from index 2 leaves the first two.
        /// </summary>
        public override List<IValueOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var res = base._fromJson(json, context);

            if (res.Count > 2)
            {
                res.splice(2, null);
            }

            return res;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var schemaItemDescriptions = new List<IJsonSchemaDescription>();

            schemaItemDescriptions.push(
                _JsonSchemaNullDescription._jsonSchemaNullDescription
            );

            schemaItemDescriptions.push(
                (new _JsonObjectValueOptionConverter(_strictMode)).
                _getJsonSchemaDescription()
            );

            return new _JsonSchemaArrayDescription(schemaItemDescriptions, null, 2);
        }
    }
}
