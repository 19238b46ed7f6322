/*
 * StringObject is a typed piece of text, and it converts between template strings and lists of
 * such pieces. _toTemplateString wraps an object as ${{"type":"…","value":"…"}}. _parse reverses
 * this: it scans a string for those markers and returns the pieces in order, with plain text as
 * "constant" pieces. Each marker is read back through _fromCommandString.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class StringObject : IStringObject
    {

        private string _type;
        private string _value;

        public string type { get { return _type; } set { _type = value; } }
        public string value { get { return _value; } set { _value = value; } }

        public StringObject(string type, string value)
        {
            this.type = type;
            this.value = value;
        }

        private static string _toPropertyString(string key, string value)
        {
            return "\"" + key + "\":\"" + value + "\"";
        }
        private static string _toCommandString(IStringObject obj)
        {
            return "{" + _toPropertyString("type", obj.type) + "," + _toPropertyString("value", obj.value) + "}";
        }
        private static IStringObject _fromCommandString(string str)
        {
            // The lazy (.*?) stops at the next double quote. If a key is absent, its match is null
            // and that field stays null.
            var typePattern = new TypeScript.RegExp(@"""type"":""(.*?)""", "");
            var typeMatch = str.match(typePattern);
            var valuePattern = new TypeScript.RegExp(@"""value"":""(.*?)""", "");
            var valueMatch = str.match(valuePattern);
            var t = typeMatch == null ? null : typeMatch.@get(1);
            var v = valueMatch == null ? null : valueMatch.@get(1);
            return new StringObject(t, v);
        }
        public static string _toTemplateString(IStringObject obj)
        {
            // A null object gives an empty string, so it adds nothing when templates are
            // concatenated.
            return obj != null ? ("${" + _toCommandString(obj) + "}") : "";
        }

        public static List<IStringObject> _parse(string str)
        {
            double index = 0;
            List<IStringObject> strValues = new List<IStringObject>();
            RegExp pattern;
            TypeScript.RegExpArray match;
            // The lazy \{.*?\}\} ends each marker at the first "}}". For
            // ${{"type":"a","value":"b"}}, group 1 is {"type":"a","value":"b"}.
            pattern = new TypeScript.RegExp(@"\$\{(\{.*?\})\}", "g");
            while ((match = pattern.exec(str)) != null)
            {
                double t = match.index;
                // Text between the previous marker's end and this match becomes a constant piece.
                // Adjacent markers produce none.
                if (t > index)
                {
                    strValues.push(new StringObject("constant", str.substring(index, t)));
                }
                strValues.push(_fromCommandString(match.@get(1)));
                // For "ab" followed by a 30-character marker, t is 2 and index becomes 32.
                index = t + match.@get(0).Length;
            }
            // Any text after the last marker becomes a final constant piece. An empty input
            // returns an empty list.
            if (index < str.Length)
            {
                strValues.push(new StringObject("constant", str.substr(index, str.Length)));
            }
            return strValues;
        }
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
