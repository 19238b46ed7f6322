/*
 * Splits text into plain segments and embedded template tokens of the form "${<... />}", each held
 * as a type and value pair, and turns such a pair back into that token form. Plain segments carry
 * a null type.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StringObject : IStringObject
    {

        private string _type;


        public string type { get { return this._type; } set { this._type = value; } }

        private string _value;


        public string value { get { return this._value; } set { this._value = value; } }

        public _StringObject(string type, string value)
        {
            this.type = type;
            this.value = value;
        }

        private static string ToString(string name, string value)
        {
            return "" + name + " type=\"" + value + "";
        }

        private static string ToString(IStringObject obj)
        {
            return "" + "<_StringObject" + " " + ToString("type", obj.type) + " " + ToString("value", obj.value) + " />";
        }
        private static IStringObject FromString(string str)
        {
            var regExpArray = str.match(new RegExp(@"(\S+)=""(\S+)""", ""));
            var reg = str.match(new RegExp("_StringObject", ""));
            var name = regExpArray != null ? regExpArray.get(1) : null;
            var regOp = reg != null ? reg.get(1) : null;
            return new _StringObject(name, regOp);
        }

        /// <summary>
        /// A null object renders as an empty string, so it adds nothing to the surrounding text.
        /// </summary>
        public static string _toTemplateString(IStringObject obj)
        {
            if (obj != null)
            {
                return "${" + ToString(obj) + "}";
            }
            else
            {
                return "";
            }
        }

        public static List<IStringObject> _parse(string str)
        {
            var stringObjects = new List<IStringObject>();
            // Empty input still yields one empty plain segment, so callers always get at least one
            // entry.
            if (str.Length <= 0)
            {
                stringObjects.push(new _StringObject(null, ""));
                return stringObjects;
            }
            // The global flag makes each exec call resume after the previous match.
            var reg1 = new RegExp(@"(\${<(.+?)[ ]*\/>})", "g");
            var prevIndex = 0.0;
            RegExpArray array;
            while ((array = reg1.exec(str)) != null)
            {
                var index = array.index;
                if (index > prevIndex)
                {
                    stringObjects.push(new _StringObject(null, str.substr(prevIndex, index)));
                }
                stringObjects.push(FromString(array.get(1)));
                // For "a${<x />}b" the match starts at 1 and is 8 characters long, so "a" is
                // pushed as plain text, prevIndex becomes 9, and the trailing "b" is pushed after
                // the loop.
                prevIndex = index + array.get(0).Length;
            }
            if (prevIndex < str.Length)
            {
                stringObjects.push(new _StringObject(null, str.substr(prevIndex, str.Length)));
            }
            return stringObjects;
        }
    }
}
