using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Defines a builder of style for a symbol of cartesian XY-bar legend item.
    /// </summary>
    public class _CartesianXyBarLegendSymbolStyleBuilder : _CartesianBarLegendSymbolStyleBuilder {
        private static ILegendSymbolStyleBuilder _instance;
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>The instance.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _cartesianXyBarLegendSymbolStyleBuilder() {
            if (_instance == null) {
                _instance = new _CartesianXyBarLegendSymbolStyleBuilder();
            }
            return _instance;
        }

        /// <summary>
        /// Creates a legend symbol point view style comparer.
        /// </summary>
        /// <param name="legendSymbolView">The legend symbol view with which the comparer is created.</param>
        /// <returns>The legend symbol point view style comparer.</returns>
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView) {
            // Any non-empty horizontal or vertical radius means rounded bars. Those fall back to
            // the default comparer; plain rectangles use the rectangle comparer.
            var options = _getBorderRadiusOption(legendSymbolView._legendItemView()._data._getIItemizedLegendDataModel()._getDefinition()._getPlotDefinition());
            if (options != null) {
                if (!_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(options.horizontalRadius) || !_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(options.verticalRadius)) {
                    return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer;
                }
            }
            return _LegendSymbolRectanglePointViewStyleComparer._legendSymbolRectanglePointViewStyleComparer;
        }

        private IBorderRadiusOption _getBorderRadiusOption(IPlotDefinition plotDefinition) {
            var barOption = plotDefinition._getDvConfigOption().bar;
            var plotBarOption = plotDefinition._plotConfigOption.bar;
            IBorderRadiusOption borderRadius;
            // The plot's own bar border radius overrides the global config. The result is null
            // when neither sets one.
            borderRadius = plotBarOption?.borderRadius;
            if (borderRadius == null) {
                if (barOption != null) {
                    borderRadius = barOption.borderRadius;
                }
            }
            return borderRadius;
        }
    }
}
