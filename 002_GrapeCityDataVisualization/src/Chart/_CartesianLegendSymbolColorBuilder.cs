using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Defines a builder of color for a symbol of cartesian legend item.
    /// </summary>
    public class _CartesianLegendSymbolColorBuilder : ILegendSymbolColorBuilder {
        private static ILegendSymbolColorBuilder _instance;
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>The instance.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static ILegendSymbolColorBuilder _cartesianLegendSymbolColorBuilder() {
            // The Synchronized attribute serialises callers, so only one shared instance is ever
            // created, even when the first calls come from several threads.
            if (_instance == null) {
                _instance = new _CartesianLegendSymbolColorBuilder();
            }
            return _instance;
        }

        /// <summary>
        /// Builds the color of a specified symbol of cartesian legend item.
        /// </summary>
        /// <param name="legendSymbolView">The symbol view to build the color for.</param>
        /// <returns>The color of a symbol of cartesian legend item.</returns>
        public IColor _buildLegendSymbolColor(ILegendSymbolView legendSymbolView) {
            var legendItemView = legendSymbolView._legendItemView();
            IColor color = null;
            var cartesianLegendSymbolView = legendSymbolView as ICartesianLegendSymbolView;
            // The shared series color is used only for items that are Shape and not also Color. Mixed
            // shape and color items skip straight to the explicit colors below.
            if (_LegendUtility._isType(legendItemView._data._getIItemizedLegendDataModel(), LegendType.Shape) && !_LegendUtility._isType(legendItemView._data._getIItemizedLegendDataModel(), LegendType.Color)) {
                if (this._everyRelatedSymbolHasSameColor(legendItemView)) {
                    color = cartesianLegendSymbolView._sameColor();
                }
            }
            // Precedence runs from lowest to highest: shared color, then the item's own color,
            // then the legend's icon color. The last non-null value wins.
            if (legendItemView._data._color() != null) {
                color = legendItemView._data._color();
            }
            if (legendItemView._getLegendView()._iconColor() != null) {
                color = legendItemView._getLegendView()._iconColor();
            }
            // If every source is null, the default style color is used, so the result is never
            // null.
            if (color == null) {
                color = _CssColor._defaultStyleColor();
            }
            return color;
        }

        private bool _everyRelatedSymbolHasSameColor(ILegendItemView legendItemView) {
            var contentView = legendItemView._getLegendView()._contentView();
            if (contentView is IItemizedLegendContentView itemizedLegendContentView) {
                // This fails as soon as any symbol of an item with the same data model has no same
                // color. An empty match yields true.
                return !itemizedLegendContentView._legendItemViews().filter((item) => item._data._getIItemizedLegendDataModel() == legendItemView._data._getIItemizedLegendDataModel()).map((item) => item._getSymbolView() as ICartesianLegendSymbolView).some((symbolView) => symbolView._sameColor() == null);
            }
            // Content that is not itemized never gets a shared color.
            return false;
        }
    }
}
