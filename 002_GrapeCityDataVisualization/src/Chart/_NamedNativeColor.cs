/*
 * Holds a fixed table that maps CSS color keyword names to hex color strings and answers lookups
 * against it. The protected constructor fills the table once, and the static field at the end
 * creates the shared instance that callers use. _toCssRgbaColor lowercases the name it is given
 * before it reads the table, so a lookup ignores case. _getColorNames passes the same table to
 * _Utility._getPropertyNames to produce the list of names. Nothing in this class changes the table
 * after construction.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Callers outside the class and its subclasses cannot create an instance, because the
    /// constructor is protected, so they reach the table through the static _namedNativeColor
    /// field.
    /// </summary>
    public class _NamedNativeColor
    {
        /// <summary>
        /// Keys are lowercase color names and values are hex strings that start with '#'. The field
        /// is readonly and is assigned only in the constructor, so every method of an instance
        /// reads the same table.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> _entries;
        /// <summary>
        /// Fills 141 entries, one per set call. A subclass that calls this constructor gets its own
        /// copy of the table, separate from the shared instance.
        /// </summary>
        protected _NamedNativeColor()
        {
            _entries = new System.Collections.Generic.Dictionary<string, string>();
            // Every key below is written in lowercase. This matters because _toCssRgbaColor
            // lowercases its argument before the lookup, so any key added with an uppercase letter
            // could never be found.
            _entries.set("aliceblue", "#F0F8FF");
            // Most values use the six-digit #RRGGBB form with no alpha part; the entry for
            // "transparent" is the one exception.
            _entries.set("antiquewhite", "#FAEBD7");
            _entries.set("aqua", "#00FFFF");
            _entries.set("aquamarine", "#7FFFD4");
            _entries.set("azure", "#F0FFFF");
            _entries.set("beige", "#F5F5DC");
            _entries.set("bisque", "#FFE4C4");
            _entries.set("black", "#000000");
            _entries.set("blanchedalmond", "#FFEBCD");
            _entries.set("blue", "#0000FF");
            _entries.set("blueviolet", "#8A2BE2");
            _entries.set("brown", "#A52A2A");
            _entries.set("burlywood", "#DEB887");
            _entries.set("cadetblue", "#5F9EA0");
            _entries.set("chartreuse", "#7FFF00");
            _entries.set("chocolate", "#D2691E");
            _entries.set("coral", "#FF7F50");
            _entries.set("cornflowerblue", "#6495ED");
            _entries.set("cornsilk", "#FFF8DC");
            _entries.set("crimson", "#DC143C");
            // "cyan" maps to the same value as "aqua", so a value does not identify a single name,
            // and any reverse lookup from value to name has more than one answer here.
            _entries.set("cyan", "#00FFFF");
            _entries.set("darkblue", "#00008B");
            _entries.set("darkcyan", "#008B8B");
            _entries.set("darkgoldenrod", "#B8860B");
            _entries.set("darkgray", "#A9A9A9");
            _entries.set("darkgreen", "#006400");
            _entries.set("darkkhaki", "#BDB76B");
            _entries.set("darkmagenta", "#8B008B");
            _entries.set("darkolivegreen", "#556B2F");
            _entries.set("darkorange", "#FF8C00");
            _entries.set("darkorchid", "#9932CC");
            _entries.set("darkred", "#8B0000");
            _entries.set("darksalmon", "#E9967A");
            _entries.set("darkseagreen", "#8FBC8F");
            _entries.set("darkslateblue", "#483D8B");
            _entries.set("darkslategray", "#2F4F4F");
            _entries.set("darkturquoise", "#00CED1");
            _entries.set("darkviolet", "#9400D3");
            _entries.set("deeppink", "#FF1493");
            _entries.set("deepskyblue", "#00BFFF");
            _entries.set("dimgray", "#696969");
            _entries.set("dodgerblue", "#1E90FF");
            _entries.set("firebrick", "#B22222");
            _entries.set("floralwhite", "#FFFAF0");
            _entries.set("forestgreen", "#228B22");
            // "fuchsia" and "magenta" share one value, another case where two names map to the
            // same hex string.
            _entries.set("fuchsia", "#FF00FF");
            _entries.set("gainsboro", "#DCDCDC");
            _entries.set("ghostwhite", "#F8F8FF");
            _entries.set("gold", "#FFD700");
            _entries.set("goldenrod", "#DAA520");
            _entries.set("gray", "#808080");
            _entries.set("green", "#008000");
            _entries.set("greenyellow", "#ADFF2F");
            _entries.set("honeydew", "#F0FFF0");
            _entries.set("hotpink", "#FF69B4");
            _entries.set("indianred", "#CD5C5C");
            _entries.set("indigo", "#4B0082");
            _entries.set("ivory", "#FFFFF0");
            _entries.set("khaki", "#F0E68C");
            _entries.set("lavender", "#E6E6FA");
            _entries.set("lavenderblush", "#FFF0F5");
            _entries.set("lawngreen", "#7CFC00");
            _entries.set("lemonchiffon", "#FFFACD");
            _entries.set("lightblue", "#ADD8E6");
            _entries.set("lightcoral", "#F08080");
            _entries.set("lightcyan", "#E0FFFF");
            _entries.set("lightgoldenrodyellow", "#FAFAD2");
            _entries.set("lightgray", "#D3D3D3");
            _entries.set("lightgreen", "#90EE90");
            _entries.set("lightpink", "#FFB6C1");
            _entries.set("lightsalmon", "#FFA07A");
            _entries.set("lightseagreen", "#20B2AA");
            _entries.set("lightskyblue", "#87CEFA");
            _entries.set("lightslategray", "#778899");
            _entries.set("lightsteelblue", "#B0C4DE");
            _entries.set("lightyellow", "#FFFFE0");
            _entries.set("lime", "#00FF00");
            _entries.set("limegreen", "#32CD32");
            _entries.set("linen", "#FAF0E6");
            _entries.set("magenta", "#FF00FF");
            _entries.set("maroon", "#800000");
            _entries.set("mediumaquamarine", "#66CDAA");
            _entries.set("mediumblue", "#0000CD");
            _entries.set("mediumorchid", "#BA55D3");
            _entries.set("mediumpurple", "#9370DB");
            _entries.set("mediumseagreen", "#3CB371");
            _entries.set("mediumslateblue", "#7B68EE");
            _entries.set("mediumspringgreen", "#00FA9A");
            _entries.set("mediumturquoise", "#48D1CC");
            _entries.set("mediumvioletred", "#C71585");
            _entries.set("midnightblue", "#191970");
            _entries.set("mintcream", "#F5FFFA");
            _entries.set("mistyrose", "#FFE4E1");
            _entries.set("moccasin", "#FFE4B5");
            _entries.set("navajowhite", "#FFDEAD");
            _entries.set("navy", "#000080");
            _entries.set("oldlace", "#FDF5E6");
            _entries.set("olive", "#808000");
            _entries.set("olivedrab", "#6B8E23");
            _entries.set("orange", "#FFA500");
            _entries.set("orangered", "#FF4500");
            _entries.set("orchid", "#DA70D6");
            _entries.set("palegoldenrod", "#EEE8AA");
            _entries.set("palegreen", "#98FB98");
            _entries.set("paleturquoise", "#AFEEEE");
            _entries.set("palevioletred", "#DB7093");
            _entries.set("papayawhip", "#FFEFD5");
            _entries.set("peachpuff", "#FFDAB9");
            _entries.set("peru", "#CD853F");
            _entries.set("pink", "#FFC0CB");
            _entries.set("plum", "#DDA0DD");
            _entries.set("powderblue", "#B0E0E6");
            _entries.set("purple", "#800080");
            _entries.set("red", "#FF0000");
            _entries.set("rosybrown", "#BC8F8F");
            _entries.set("royalblue", "#4169E1");
            _entries.set("saddlebrown", "#8B4513");
            _entries.set("salmon", "#FA8072");
            _entries.set("sandybrown", "#F4A460");
            _entries.set("seagreen", "#2E8B57");
            _entries.set("seashell", "#FFF5EE");
            _entries.set("sienna", "#A0522D");
            _entries.set("silver", "#C0C0C0");
            _entries.set("skyblue", "#87CEEB");
            _entries.set("slateblue", "#6A5ACD");
            _entries.set("slategray", "#708090");
            _entries.set("snow", "#FFFAFA");
            _entries.set("springgreen", "#00FF7F");
            _entries.set("steelblue", "#4682B4");
            _entries.set("tan", "#D2B48C");
            _entries.set("teal", "#008080");
            _entries.set("thistle", "#D8BFD8");
            _entries.set("tomato", "#FF6347");
            // This is the only eight-digit value, in #RRGGBBAA form. The trailing alpha byte is
            // 00, so the color is white with zero opacity, which is fully transparent.
            _entries.set("transparent", "#FFFFFF00");
            _entries.set("turquoise", "#40E0D0");
            _entries.set("violet", "#EE82EE");
            _entries.set("wheat", "#F5DEB3");
            _entries.set("white", "#FFFFFF");
            _entries.set("whitesmoke", "#F5F5F5");
            _entries.set("yellow", "#FFFF00");
            _entries.set("yellowgreen", "#9ACD32");
        }
        /// <summary>
        /// Turns a color keyword into its hex string from the table. For example, "AliceBlue" is
        /// lowercased to "aliceblue" and returns "#F0F8FF".
        /// </summary>
        public string _toCssRgbaColor(string name)
        {
            // Lowercasing happens before the get, so "RED", "Red" and "red" all find the same
            // entry. Matching is exact after that, and spaces or other separators are not removed.
            return _entries.get(name.toLowerCase());
        }
        /// <summary>
        /// Lists the color names held in the table.
        /// </summary>
        public System.Collections.Generic.List<string> _getColorNames()
        {
            // The list comes from _Utility._getPropertyNames, which receives the dictionary
            // itself; what the false argument selects is decided by that method.
            return _Utility._getPropertyNames(_entries, false);
        }
        /// <summary>
        /// The single shared instance, created when the type is first initialized. Because the
        /// table never changes after construction, every caller that uses this field sees the same
        /// mappings.
        /// </summary>
        public static readonly _NamedNativeColor _namedNativeColor = new _NamedNativeColor();
    }
}
