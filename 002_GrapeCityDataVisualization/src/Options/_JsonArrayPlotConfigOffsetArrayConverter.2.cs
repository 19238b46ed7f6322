/*
 * Reads a JSON array of value options, supplying only an object item converter and keeping at most
 * two converted items.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayPlotConfigOffsetArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// Passes acceptNullItem as false, and callers cannot change it.
        /// </summary>
        public _JsonArrayPlotConfigOffsetArrayConverter(bool strictMode) : base(strictMode, acceptNullItem: false)
        {
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueOptionConverter(_strictMode);
        }

        /// <summary>
        /// After the base conversion, a result longer than two is cut at index 2, so four converted
        /// items leave only the first two. Shorter results are returned as they are.
        /// </summary>
        public override List<IValueOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var arr = base._fromJson(json, context);
            if (arr.Count > 2)
            {
                arr.splice(2, null);
            }

            return arr;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var descriptions = new List<IJsonSchemaDescription>();
            descriptions.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            descriptions.push(new _JsonObjectValueOptionConverter(_strictMode)._getJsonSchemaDescription());

            return new _JsonSchemaArrayDescription(descriptions, maxItemsCount: 2);
        }
    }
}
