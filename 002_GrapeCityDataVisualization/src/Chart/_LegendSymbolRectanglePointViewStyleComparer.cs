/*
 * Compares two data point style options for rectangle legend symbols: the same reference matches,
 * pairs where neither side has a quadrangle style go to the default legend symbol comparer, and
 * the rest go to the quadrangle comparer.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Compares the styles of rectangle point views of a legend symbol.
    /// </summary>
    internal class _LegendSymbolRectanglePointViewStyleComparer : IEqualityComparer<IDataPointStyleOption> {
        public static readonly _LegendSymbolRectanglePointViewStyleComparer _legendSymbolRectanglePointViewStyleComparer = new _LegendSymbolRectanglePointViewStyleComparer();

        public bool _equalsWith(IDataPointStyleOption first, IDataPointStyleOption second) {
            if (ReferenceEquals(first, second)) {
                return true;
            }
            // Null-conditional access lets either option be null; two nulls already returned true
            // above.
            var firstQuadrangleStyle = first?.quadrangleStyle;
            var secondQuadrangleStyle = second?.quadrangleStyle;
            if (firstQuadrangleStyle == null && secondQuadrangleStyle == null) {
                return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer._equalsWith(first, second);
            }
            // Reached when at least one side has a quadrangle style.
            return _QuadrangleDataPointStyleOptionEqualityComparer._quadrangleDataPointStyleOptionEqualityComparer._equalsWith(first, second);
        }
    }
}
