using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Scatter legend symbols always show a marker, so points are always compared by their symbol
    /// style, whatever the view's show-symbol setting.
    /// </summary>
    public class _CartesianScatterLegendSymbolStyleBuilder : _DefaultLegendSymbolStyleBuilder
    {
        private static ILegendSymbolStyleBuilder _cartesianScatterLegendSymbolStyleBuilder_Instance;

        /// <summary>
        /// Synchronized so concurrent first calls share one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _cartesianScatterLegendSymbolStyleBuilder()
        { if (_cartesianScatterLegendSymbolStyleBuilder_Instance == null) _cartesianScatterLegendSymbolStyleBuilder_Instance = new _CartesianScatterLegendSymbolStyleBuilder(); return _cartesianScatterLegendSymbolStyleBuilder_Instance; }

        protected override IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView) {
            return _DefaultLegendSymbolPointViewWithSymbolStyleComparer._defaultLegendSymbolPointWithSymbolStyleComparer;
        }
    }

    /// <summary>
    /// Equal by quadrangle style when either side has one; when neither does, by the default point
    /// comparison.
    /// </summary>
    internal class _LegendSymbolQuadranglePointViewStyleComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption>
    {
        public static readonly _LegendSymbolQuadranglePointViewStyleComparer _legendSymbolQuadranglePointViewStyleComparer = new _LegendSymbolQuadranglePointViewStyleComparer();

        public bool _equalsWith(GrapeCity.DataVisualization.Options.IDataPointStyleOption x, GrapeCity.DataVisualization.Options.IDataPointStyleOption y)
        {
            // Reference check first, which also returns true when both are null.
            if ((object)x == (object)y) {
                return true;
            }
            var xQuadrangleStyle = x != null ? x.quadrangleStyle : null;
            var yQuadrangleStyle = y != null ? y.quadrangleStyle : null;
            if (xQuadrangleStyle == null && yQuadrangleStyle == null) {
                return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer._equalsWith(x, y);
            }
            return _QuadrangleDataPointStyleOptionEqualityComparer._quadrangleDataPointStyleOptionEqualityComparer._equalsWith(x, y);
        }
    }
}
