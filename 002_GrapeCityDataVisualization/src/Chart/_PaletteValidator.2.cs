/*
 * Normalizes a list of palette color strings into a new list. Each entry is trimmed first. Null
 * entries are dropped silently, empty ones become "transparent", and "auto" is kept as is. Strings
 * that _ColorUtility._toStringColor cannot convert are reported as invalid colors and dropped, and
 * everything else is kept in trimmed form. For example, [" x ", "", null, "auto"] gives ["x",
 * "transparent", "auto"] when "x" converts. The schema describes an array whose items follow the
 * string color validator's schema under the same strict mode.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PaletteValidator : _BaseValidator<List<string>>, IWithJsonSchemaDescription
    {
        public _PaletteValidator(bool strictMode = true) : base(strictMode) { }
        public override List<string> validate(List<string> palette, string propName, object instance)
        {
            if (palette == null)
            {
                return null;
            }

            // Remove invalid color strings
            var p = new List<string>();
            foreach (var item in palette)
            {
                // Because trimming comes first, whitespace-only entries become "transparent" and "
                // auto " matches "auto".
                var c = item?.trim();
                if (c != null)
                {
                    if (c == "")
                    {
                        p.push("transparent");
                    }
                    else if (c == "auto")
                    {
                        p.push("auto");
                    }
                    else if (_ColorUtility._toStringColor(c) == null)
                    {
                        _processError(c, propName, instance, ErrorCode.INVALID_COLOR);
                    }
                    else
                    {
                        p.push(c);
                    }
                }

            }
            return p;
        }
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaArrayDescription(

                new List<IJsonSchemaDescription>(){
                    new _StringColorValidator(base._strictMode, false, true)._getJsonSchemaDescription()
                },
                null,
                null
            );
        }
    }
}
