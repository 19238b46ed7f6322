/*
 * Checks a path style content string: null passes through, an empty string is reported and
 * returned as empty, a two-part value split on the pipe with "file" first is kept as given, and
 * any other single-part value is looked up by the untrimmed content in the default Excel pattern
 * list and turned into one string; text that matches neither case is reported but still returned
 * unchanged.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [ChartAPI(APIScope.Internal, since: "0.3.0")]
    public class _PathWithStyleOptionContentValidator : _BaseValidator<string>
    {
        public _PathWithStyleOptionContentValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override string validate(string content, string propName, object instance)
        {
            if (content == null)
            {
                return null;
            }

            if (content == "")
            {
                _processError(content, propName, instance, ErrorCode.InvalidArg);
                return "";
            }

            var parts = content.trim().split("|");
            // A two-part value whose first part is not "file" skips the pattern lookup and falls
            // through to the error.
            if (parts.Count == 2)
            {
                if (parts.get(0) == "file")
                {
                    return content;
                }
            }
            else
            {
                var pattern = _ExcelNamedPatternList.defaultExcelPattern.pattern.get(content);
                if (pattern != null)
                {
                    // Each pattern entry is prefixed with M, so entries x and y give "Mx My".
                    return 'M' + pattern.join(" M");
                }
            }

            _processError(content, propName, instance, ErrorCode.InvalidArg);

            return content;
        }
    }
}
