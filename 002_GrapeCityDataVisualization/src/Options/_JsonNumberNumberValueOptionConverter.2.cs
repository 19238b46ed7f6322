/*
 * Wraps a JSON number in a value option tagged as a plain Number and carrying the context's strict
 * mode. _fromJson does no range check of its own, so the base converter's acceptance decides which
 * numbers arrive.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberNumberValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
    {
        public _JsonNumberNumberValueOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return new _ValueOption(null, context._strictMode)
            {
                type = ValueOptionType.Number,
                value = json._toNumber()
            };
        }
    }
}
