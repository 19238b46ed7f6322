/*
 * Treats two data point styles as equal by their symbol settings only: the symbol size plus the
 * symbol style's colours, opacities, dash pattern and stroke width.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolDataPointStyleOptionEqualityComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _SymbolDataPointStyleOptionEqualityComparer _symbolDataPointStyleOptionEqualityComparer
            = new _SymbolDataPointStyleOptionEqualityComparer();
        public bool _equalsWith(IDataPointStyleOption aPointStyle, IDataPointStyleOption bPointStyle)
        {
            var a = aPointStyle?.symbolStyle;
            var b = bPointStyle?.symbolStyle;
            // When both symbol styles are the same reference, including both being null, the
            // result is true and the symbol sizes are not compared. When exactly one is null, the
            // result is false.
            return a == b || a != null && b != null
                && aPointStyle?.symbolSize == bPointStyle?.symbolSize
                && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.fill, b.fill)
                && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.stroke, b.stroke)
                && a.fillOpacity == b.fillOpacity
                && a.strokeOpacity == b.strokeOpacity
                && a.strokeDasharray == b.strokeDasharray
                && a.strokeWidth == b.strokeWidth;
        }
    }
}
