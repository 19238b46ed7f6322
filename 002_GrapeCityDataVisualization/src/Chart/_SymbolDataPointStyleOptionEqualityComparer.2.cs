/*
 * Decides whether two data points draw the same symbol by comparing the colors, opacities, dash
 * and width of their symbol styles. It also compares the symbol size, which is taken from the data
 * point options themselves.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolDataPointStyleOptionEqualityComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption>
    {
        public static readonly _SymbolDataPointStyleOptionEqualityComparer _symbolDataPointStyleOptionEqualityComparer =
             new _SymbolDataPointStyleOptionEqualityComparer();
        public bool _equalsWith(GrapeCity.DataVisualization.Options.IDataPointStyleOption aPointStyle, GrapeCity.DataVisualization.Options.IDataPointStyleOption bPointStyle)
        {
            var a = aPointStyle?.symbolStyle;
            var b = bPointStyle?.symbolStyle;
            // When both symbol styles are the same instance or both null, the result is true
            // without reading symbolSize, so two points with no symbol style match whatever their
            // sizes.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // A symbol style that is present never matches one that is missing.
            if (a == null || b == null)
            {
                return false;
            }
            // symbolSize is a property of the point style, not of the symbol style, so it is read
            // from the outer arguments.
            var symbolSize = aPointStyle?.symbolSize;
            var _b_symbolSize = bPointStyle?.symbolSize;
            return
                _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.fill, b.fill)
                && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.stroke, b.stroke)
                && symbolSize == _b_symbolSize
                && a.fillOpacity == b.fillOpacity
                && a.strokeOpacity == b.strokeOpacity
                && a.strokeDasharray == b.strokeDasharray
                && a.strokeWidth == b.strokeWidth;
        }
    }
}
