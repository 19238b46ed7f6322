/*
 * Looks up CSS color names without regard to case by lowercasing the name before reading a shared
 * dictionary of color strings, and lists the names in that dictionary.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    // https://www.w3.org/TR/CSS21/syndata.html#value-def-color
    // these color names aren't case-sensitive
    public class _NamedNativeColor {
        private readonly Dictionary<string, string> _colors = new Dictionary<string, string>();

        public string _toCssRgbaColor(string name) {
            // Only the lookup name is lowercased, so keys must be stored in lowercase for "Red" to
            // match.
            return this._colors.get(name.toLowerCase());
        }

        public List<string> _getColorNames() {
            return _Utility._getPropertyNames(this._colors);
        }

        /// <summary>
        /// Every caller shares this one instance and its dictionary.
        /// </summary>
        public static readonly _NamedNativeColor _namedNativeColor = new _NamedNativeColor();
    }
}
