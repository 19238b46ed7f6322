// Copies kept out of the build, moved unchanged from _CartesianScatterLegendSymbolStyleBuilder.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianScatterLegendSymbolStyleBuilder : _DefaultLegendSymbolStyleBuilder
    {
        private static ILegendSymbolStyleBuilder _cartesianScatterLegendSymbolStyleBuilder_Instance;

        /// <summary>
        /// Lazily creates the one shared builder on the first call; the Synchronized attribute
        /// locks the method, so concurrent first calls cannot create two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _cartesianScatterLegendSymbolStyleBuilder()
        { if (_cartesianScatterLegendSymbolStyleBuilder_Instance == null) _cartesianScatterLegendSymbolStyleBuilder_Instance = new _CartesianScatterLegendSymbolStyleBuilder(); return _cartesianScatterLegendSymbolStyleBuilder_Instance; }

        /// <summary>
        /// Ignores legendSymbolView and always returns the same shared with-symbol comparer
        /// instance, replacing whatever the default builder would choose.
        /// </summary>
        protected override IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView) {
            return _DefaultLegendSymbolPointViewWithSymbolStyleComparer._defaultLegendSymbolPointWithSymbolStyleComparer;
        }
    }
}
