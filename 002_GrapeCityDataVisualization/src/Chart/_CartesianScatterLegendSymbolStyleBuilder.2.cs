/*
 * Decides whether two data point style options count as equal for quadrangle legend symbols.
 * Options that are the same object, or both null, are equal. If both lack a quadrangle style, the
 * default legend symbol comparer decides; if either has one, the quadrangle comparer decides.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

    internal class _LegendSymbolQuadranglePointViewStyleComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption>
    {
        public static readonly _LegendSymbolQuadranglePointViewStyleComparer _legendSymbolQuadranglePointViewStyleComparer = new _LegendSymbolQuadranglePointViewStyleComparer();

        public bool _equalsWith(GrapeCity.DataVisualization.Options.IDataPointStyleOption x, GrapeCity.DataVisualization.Options.IDataPointStyleOption y)
        {
            if ((object)x == (object)y) {
                return true;
            }
            // A null option counts as having no quadrangle style.
            var xQuadrangleStyle = x != null ? x.quadrangleStyle : null;
            var yQuadrangleStyle = y != null ? y.quadrangleStyle : null;
            if (xQuadrangleStyle == null && yQuadrangleStyle == null) {
                return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer._equalsWith(x, y);
            }
            return _QuadrangleDataPointStyleOptionEqualityComparer._quadrangleDataPointStyleOptionEqualityComparer._equalsWith(x, y);
        }
    }
}
