/*
 * Reads a JSON array into a list of at most two doubles. _canConvert checks the array against a
 * two-item number limit. _fromJson keeps the first two items and puts the configured value in
 * place of any item that is not a number.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Chart.JsonUtil;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayShapeCenterScaleConverter : _BaseJsonArrayConverter<List<double>>
    {
        /// <summary>
        /// Value pushed in place of each non-number item in _fromJson.
        /// </summary>
        private readonly double _invalidTypeItemValue;

        public _JsonArrayShapeCenterScaleConverter(bool strictMode, double invalidTypeItemValue) : base(strictMode)
        {
            _invalidTypeItemValue = invalidTypeItemValue;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return _validateJsonNumberArray(json, context, maxItemsCount: 2);
        }

        public override List<double> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var result = new List<double>();

            double value = _invalidTypeItemValue;
            var jsonArray = json.asJsonElementArray();
            int count = 2;

            if (jsonArray.Count > count)
                jsonArray = jsonArray.slice(0, count);

            // For example, with invalidTypeItemValue 1, [0.5, "x", 3] is cut to [0.5, "x"] and
            // yields [0.5, 1]. An empty array yields an empty list.
            foreach (var item in jsonArray)
            {
                if (!item.isNumber())
                    result.push(value);
                else
                {
                    result.push(item.toDouble());
                }
            }

            return result;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var descriptions = new List<IJsonSchemaDescription>();
            descriptions.push(new _JsonSchemaNumberDescription());

            return new _JsonSchemaArrayDescription(descriptions, maxItemsCount: 2);
        }
    }
}
