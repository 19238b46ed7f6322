/*
 * Wraps a single JSON number in a one-item list of nullable doubles, and leaves acceptance wholly
 * to the base number converter.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonNumberNullableNumberArrayConverter : _BaseJsonNumberConverter<List<double?>>
    {
        public _JsonNumberNullableNumberArrayConverter(bool strictMode)
            : base(strictMode)
        {

        }

        public override List<double?> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // The single item built here is never null.
            double value = json._getNumber();
            return new List<double?>() { value };
        }
    }
}
