/*
 * Parses a space-separated CSS-style text-decoration string into an option with nullable overline,
 * lineThrough and underline flags. The constructor's regex, with ignoreCase set to true, admits
 * the three keywords only in the order overline, line-through, underline, each optional. _fromJson
 * then reads each token and sets the matching flag.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{

    // Converts
    // 'overline' -> { overline:true }
    public class _JsonStringTextDecorationOptionConverter : _BaseJsonStringPatternConverter<ITextDecorationOption>
    {
        public _JsonStringTextDecorationOptionConverter(bool strictMode)
            : base(strictMode, @"^(?<" + _TextDecorationOptionExtension._optionOverlineGroupName + @">overline)?(" + _FormatRegex.space + @")?(?<" + _TextDecorationOptionExtension._optionLineThroughGroup + @">line-through)?(" + _FormatRegex.space + @")?(?<" + _TextDecorationOptionExtension._optionUnderlineGroup + @">underline)?(" + _FormatRegex.space + @")?$", true)
        {
        }
        public override ITextDecorationOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var content = json._getString();
            bool? overline = null;
            bool? lineThrough = null;
            bool? underline = null;
            // Splitting on single spaces with a limit of 3 matches the three keyword slots the
            // pattern allows.
            foreach (var part in content.split(" ", 3))
            {
                // Trimming strips leftover spaces around a token before it is compared with the
                // keyword constants.
                var value = part.trim();
                switch (value)
                {
                    case _TextDecorationOptionExtension._keywordOverline:
                        overline = true;
                        break;
                    case _TextDecorationOptionExtension._keywordLineThrough:
                        lineThrough = true;
                        break;
                    case _TextDecorationOptionExtension._keywordUnderline:
                        underline = true;
                        break;
                    // A token that is not one of the three keywords fails the whole value with
                    // UnexpectedValue and returns no partial option.
                    default:
                        throw RuntimeError._error(ErrorCode.UnexpectedValue, json);
                }
            }
            // Keywords that do not appear stay null, not false, so "overline underline" gives
            // overline true, underline true and lineThrough null.
            return new _TextDecorationOption(null, context._strictMode)
            {
                overline = overline,
                lineThrough = lineThrough,
                underline = underline,
            };
        }
    }
}
