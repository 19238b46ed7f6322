// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    /// <summary>
    /// Splits template text into typed pieces and renders a single piece back into template text;
    /// every piece is an IStringObject with a type and a value.
    /// </summary>
    public class _StringObject : IStringObject
    {
        public _StringObject(string type, string value)
        {
            this.type = type;
            this.value = value;
        }

        public string type { get; set; }
        public string value { get; set; }

        private static string _toPropertyString(string value1, string value2)
        {
            return "{\"" + value1 + "\":\"" + value2 + "\"}";
        }

        private static string _toObjectString(IStringObject obj)
        {
            return "{ type: \"" + _StringObject._toPropertyString("type", obj.type) + "\", value: \"" + _StringObject._toPropertyString("value", obj.value) + "\" }";
        }

        /// <summary>
        /// Splits a placeholder body into type and value: type is the text before the first colon,
        /// and value is the text inside one enclosing pair of braces. Either is null when its
        /// pattern fails. For example, "a:b" gives type "a" and value null.
        /// </summary>
        private static IStringObject _parseContent(string content)
        {
            var match1 = content.match(new RegExp("^(?<type>.*?):(?<value>.*)$", ""));
            var match2 = content.match(new RegExp("^{(?<value>.*?)}$", ""));

            var type = match1 != null ? match1[1] : null;
            var value = match2 != null ? match2[1] : null;

            return new _StringObject(type, value);
        }

        public static string _toTemplateString(IStringObject obj)
        {
            // A null object renders as an empty string, so callers can concatenate the result
            // without checking it.
            if (obj != null)
            {
                return "{" + _StringObject._toObjectString(obj) + "}";
            }
            return "";
        }

        /// <summary>
        /// Walks the regex matches from left to right. Text before each match becomes a "string"
        /// piece, each match's first group is handed to _parseContent, and any text left after the
        /// last match becomes a final "string" piece.
        /// </summary>
        public static List<IStringObject> _parse(string str)
        {
            var list = new List<IStringObject>();
            if (str.Length > 0)
            {
                var exp = new RegExp("{.*?(?<!{){(({.*?(?<!{){.*?})*|.)*?}}|{.*?}", "g");
                double index = 0;
                // With the "g" flag, exec resumes from the end of the previous match on each call,
                // and it returns null when no match remains, which ends the loop.
                for (RegExpArray result = exp.exec(str); result != null; result = exp.exec(str))
                {
                    if (result.index > index)
                    {
                        list.push(new _StringObject("string", str.substr(index, result.index)));
                    }
                    list.push(_StringObject._parseContent(result[1]));
                    // Moves index to the end of this match, so the next gap of plain text starts
                    // there.
                    index = result.index + result[0].Length;
                }
                if (index < str.Length)
                {
                    list.push(new _StringObject("string", str.substr(index, str.Length)));
                }
                return list;
            }
            // Empty input still yields one empty "string" piece, so the returned list always has
            // at least one entry.
            list.push(new _StringObject("string", ""));
            return list;
        }
    }
}
