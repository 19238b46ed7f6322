using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Defines a builder of style for a symbol of cartesian scatter legend item.
    /// </summary>
    public class _CartesianScatterLegendSymbolStyleBuilder : _DefaultLegendSymbolStyleBuilder {
        private static ILegendSymbolStyleBuilder _instance;
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>The instance.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _cartesianScatterLegendSymbolStyleBuilder() {
            // Synchronized creation keeps this to one instance across threads.
            if (_instance == null) {
                _instance = new _CartesianScatterLegendSymbolStyleBuilder();
            }
            return _instance;
        }

        /// <summary>
        /// Creates a legend symbol point view style comparer.
        /// </summary>
        /// <param name="legendSymbolView">The legend symbol view with which the comparer is created.</param>
        /// <returns>The legend symbol point view style comparer.</returns>
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView) {
            // Scatter points always draw a marker, so the with-symbol comparer is returned
            // whatever the symbol's show setting is.
            return _DefaultLegendSymbolPointViewWithSymbolStyleComparer._defaultLegendSymbolPointWithSymbolStyleComparer;
        }
    }
}
