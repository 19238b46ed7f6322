/*
 * Parses a comma-separated JSON string of label angles into a list of nullable numbers, with one
 * entry for each comma-separated item in the text.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringLabelAngleConverter :
        _BaseJsonStringPatternConverter<List<double?>>
    {
        public _JsonStringLabelAngleConverter(bool strictMode, string pattern = null,
            bool ignoreCase = false)
            : base(strictMode, pattern, ignoreCase)
        {
        }

        public override List<double?> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var list = new List<double?>();

            var text = _JsonElementExtension._getString(json);
            var parts = text.split(",");
            foreach (var part in parts)
            {
                // Items are trimmed before testing, so surrounding spaces do not decide whether an
                // item matches.
                var angle = part.trim();
                if (angle != "")
                {
                    var regex = new RegExp("^( *-?\u0037?[1-9]\\d+| *-?0)+\u0025 *$", "");
                    if (regex.test(angle))
                    {
                        // The matched text is read as a base-10 integer, and the loop moves on so
                        // that no null is added for this item.
                        list.push(Functions.parseInt(angle, 10));
                        continue;
                    }
                }

                // Items that are blank or fail the pattern still add a null, so each list position
                // lines up with the item's position in the text; for example ", " gives two nulls.
                list.push((double?)null);
            }

            return list;
        }
    }
}
