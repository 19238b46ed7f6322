/*
 * Reads a text decoration option from JSON in one of three forms: a space-separated string of
 * CSS-style keywords, a numeric bit mask, or an object whose properties _include copies onto a new
 * option. Null or undefined gives null. Any other JSON kind is reported as OptionValueTypeInvalid
 * and also gives null.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using GrapeCity.DataVisualization;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public class _TextDecorationOptionConverter : _BaseOptionConverter<ITextDecorationOption>
    {
        public _TextDecorationOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override ITextDecorationOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (Json.IsNullOrUndefined(json)) return null;

            if (Json.IsString(json))
            {
                var text = Json.GetString(json);
                // Flags stay null unless their keyword appears, so the string form never sets a
                // flag to false; for example, "underline overline" gives overline and underline
                // true and lineThrough null.
                bool? overline = null;
                bool? lineThrough = null;
                bool? underline = null;
                foreach (var item in text.split(" "))
                {
                    var decorationItem = item.trim();

                    if (decorationItem == "overline")
                    {
                        overline = true;
                    }
                    else if (decorationItem == "line-through")
                    {
                        lineThrough = true;
                    }
                    else if (decorationItem == "underline")
                    {
                        underline = true;
                    }
                    else
                    {
                        // An unknown keyword is reported against the whole string, but parsing
                        // goes on, and the option is still built from the keywords that matched.
                        _processError(json, context, ErrorCode.OptionValueTypeInvalid);
                    }
                }

                return new _TextDecorationOption(strictMode: context._strictMode)
                {
                    overline = overline,
                    lineThrough = lineThrough,
                    underline = underline
                };
            }
            else if (Json.IsNumber(json))
            {
                var value = Json.GetDouble(json);
                // The double is truncated to int before masking, so 5.9 is read as 5.
                var data = (int)value;

                // Bit 1 is overline, bit 2 line-through and bit 4 underline; for example, 5 gives
                // overline and underline true and lineThrough false. Unlike the string form, this
                // sets every flag to true or false.
                bool overline = (data & 1) > 0;
                bool lineThrough = (data & 2) > 0;
                bool underline = (data & 4) > 0;

                return new _TextDecorationOption(strictMode:context._strictMode)
                {
                    overline = overline,
                    lineThrough = lineThrough,
                    underline = underline
                };
            }
            else if (Json.IsObject(json))
            {
                var option = new _TextDecorationOption(strictMode:context._strictMode);
                return _include(option, json, context);
            }
            else
            {
                _processError(json, context, ErrorCode.OptionValueTypeInvalid);
                return null;
            }
        }
    }
}
