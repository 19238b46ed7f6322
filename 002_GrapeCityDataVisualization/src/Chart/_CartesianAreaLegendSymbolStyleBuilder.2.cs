/*
 * Decides whether two data point style options count as equal for area legend symbols. Options
 * that are the same object, or both null, are equal. When neither option carries a quadrangle
 * style, the default legend symbol comparer decides; otherwise the quadrangle comparer does.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    internal class _LegendSymbolAreaPointViewStyleComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption>
    {
        public static readonly _LegendSymbolAreaPointViewStyleComparer _legendSymbolAreaPointViewStyleComparer = new _LegendSymbolAreaPointViewStyleComparer();

        public bool _equalsWith(GrapeCity.DataVisualization.Options.IDataPointStyleOption x, GrapeCity.DataVisualization.Options.IDataPointStyleOption y)
        {
            if ((object)x == (object)y) {
                return true;
            }
            // A null option is treated as having no quadrangle style, so a single null side still
            // takes one of the two comparer paths.
            var xQuadrangleStyle = x != null ? x.quadrangleStyle : null;
            var yQuadrangleStyle = y != null ? y.quadrangleStyle : null;
            if (xQuadrangleStyle == null && yQuadrangleStyle == null) {
                return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer._equalsWith(x, y);
            }
            return _QuadrangleDataPointStyleOptionEqualityComparer._quadrangleDataPointStyleOptionEqualityComparer._equalsWith(x, y);
        }
    }
}
