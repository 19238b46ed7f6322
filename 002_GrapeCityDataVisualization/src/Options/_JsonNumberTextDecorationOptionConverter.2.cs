/*
 * Decodes a JSON number as bit flags for text decoration: bit 1 sets overline, bit 2 sets
 * line-through and bit 4 sets underline.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberTextDecorationOptionConverter : _BaseJsonNumberConverter<ITextDecorationOption>
    {
        public _JsonNumberTextDecorationOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override ITextDecorationOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // The cast drops any fraction, so 5.9 becomes 5, which sets overline and underline but
            // not line-through; 0 clears all three flags.
            var number = (int)json._toNumber();
            var overline = (number & 1) > 0;
            var underline = (number & 4) > 0;
            var lineThrough = (number & 2) > 0;

            var option = new _TextDecorationOption(null ,context._strictMode)
            {
                overline = overline,
                underline = underline,
                lineThrough = lineThrough
            };
            return option;
        }
    }
}
