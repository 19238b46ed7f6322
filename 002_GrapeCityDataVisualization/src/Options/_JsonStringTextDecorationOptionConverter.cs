/*
 * Reads a text decoration option from a JSON string of keywords such as "underline overline". The
 * base class checks the string against the keyword pattern, and _fromJson turns each keyword into
 * a flag on a new _TextDecorationOption.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringTextDecorationOptionConverter : _BaseJsonStringPatternConverter<ITextDecorationOption>
    {
        /// <summary>
        /// The pattern allows one or more of none, overline, line-through and underline, separated
        /// by whitespace.
        /// </summary>
        public _JsonStringTextDecorationOptionConverter(bool strictMode) : base(strictMode, "^(none|overline|line-through|underline)(\\s+(none|overline|line-through|underline))*$", false)
        {
        }
        public override ITextDecorationOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            bool? ov = null;
            bool? lt = null;
            bool? undln = null;
            var val = _JsonElementExtension._getString(json);
            // Each piece from the split is trimmed before matching. For "underline overline",
            // underline and overline become true while lineThrough stays null.
            var mtch = val.split(new RegExp("/\\s+/g"));
            foreach(var m1 in mtch)
            {
                var m = m1.trim();
                switch (m)
                {
                    case "overline":
                        ov = true; break;
                    case "line-through":
                        lt = true; break;
                    case "underline":
                        undln = true; break;
                    default:
                        throw new RuntimeError(ErrorCode._PropertyValueError, json);
                }
            }
            // Flags for keywords not present stay null, not false.
            return new _TextDecorationOption(null, context._strictMode) { overline = ov, lineThrough = lt, underline = undln };
        }
    }
}
