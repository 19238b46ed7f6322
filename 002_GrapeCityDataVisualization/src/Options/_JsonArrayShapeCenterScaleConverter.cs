/*
 * Turns a JSON array into a list of at most two doubles and puts a caller-chosen fallback in place
 * of any entry that is not a number. _canConvert gates this with a number-array check that is
 * given 2 as its size. The schema describes exactly two integer items.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayShapeCenterScaleConverter : _BaseJsonArrayConverter<List<double>>
    {
        /// <summary>
        /// Fallback stored per instance and pushed in place of each non-number element that
        /// _fromJson meets.
        /// </summary>
        private readonly double _invalidTypeItemValue;
        public _JsonArrayShapeCenterScaleConverter(bool strictMode, double invalidTypeItemValue) : base(strictMode)
        {
            _invalidTypeItemValue = invalidTypeItemValue;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return _validateJsonNumberArray(json, context, 2);
        }

        /// <summary>
        /// Elements past the second are dropped before any type check, so they never affect the
        /// result. Shorter arrays give shorter lists, and an empty array gives an empty list. For
        /// example, [0.5, "x", 7] is sliced to [0.5, "x"] and becomes [0.5, fallback].
        /// </summary>
        public override List<double> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<double> res = new List<double>();
            var jsonArray = _JsonElementExtension._getArray(json);
            var defaultItem = _invalidTypeItemValue;
            var maxSize = 2;

            if(jsonArray.Count > maxSize)
            {
                jsonArray = jsonArray.slice(0, maxSize);
            }

            foreach(var jsonElementItem in jsonArray)
            {
                if (_JsonElementExtension._isNumber(jsonElementItem))
                {
                    var item = _JsonElementExtension._getNumber(jsonElementItem);
                    res.push(item);
                }
                else
                {
                    res.push(defaultItem);
                }
            }

            return res;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            var schemaItemDescriptions = new List<IJsonSchemaDescription>();

            schemaItemDescriptions.push(
                new _JsonSchemaIntegerDescription(0, null, false, false)
            );

            return new _JsonSchemaArrayDescription(schemaItemDescriptions, maxItems: 2, minItems: 2);
        }
    }
}
