/*
 * Turns a single JSON number into a margin option whose four sides all take that number, so 8
 * yields a left, right, top and bottom of 8. The new option takes its strict mode from the
 * deserializer context.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberMarginOptionConverter : _BaseJsonNumberConverter<IMarginOption>
    {
        public _JsonNumberMarginOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IMarginOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var number = json._toNumber();
            var option = new _MarginOption(null, context._strictMode)
            {
                left = number,
                right = number,
                top = number,
                bottom = number,
            };

            return option;
        }
    }
}
