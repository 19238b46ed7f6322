/*
 * Wraps a CSS color string in a new _CssColorOption through its color property.
 */
namespace GrapeCity.DataVisualization.Options {
    public class  _ColorOptionFactory {
        public static ICssColorOption _buildCssColorOptionFromCss(string color) {
            return new _CssColorOption { color = color };
        }
    }
}
