/*
 * Picks the colour of a Cartesian legend symbol by going through candidate sources in order, with
 * each later non-null source replacing the earlier one. The order is the symbol's shared colour
 * (only in a specific case), then the item data's colour, then the legend's icon colour, and
 * finally the default CSS style colour. A single builder instance is created lazily and reused.
 */
using System;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLegendSymbolColorBuilder : ILegendSymbolColorBuilder
    {
        private static ILegendSymbolColorBuilder _cartesianLegendSymbolColorBuilder_Instance;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls cannot
        /// create two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolColorBuilder _cartesianLegendSymbolColorBuilder()
        { if (_cartesianLegendSymbolColorBuilder_Instance == null) _cartesianLegendSymbolColorBuilder_Instance = new _CartesianLegendSymbolColorBuilder(); return _cartesianLegendSymbolColorBuilder_Instance; }

        public IColor _buildLegendSymbolColor(ILegendSymbolView legendSymbolView)
        {
            var cartesianSymbolView = legendSymbolView as ICartesianLegendSymbolView;
            var legendItemView = legendSymbolView._legendItemView();
            IColor color = null;
            // The shared colour is used only for a legend model that is Range-typed but not
            // Itemized, and only when every sibling symbol of that model has a shared colour.
            if (_LegendUtility._isType(legendItemView._data._getIItemizedLegendDataModel(), LegendType.Range)) {
                if (!_LegendUtility._isType(legendItemView._data._getIItemizedLegendDataModel(), LegendType.Itemized)) {
                    if (this.isIndependent(legendItemView)) {
                        color = cartesianSymbolView._sameColor();
                    }
                }
            }
            // The item's own colour takes priority over the shared colour, and the legend icon
            // colour below takes priority over both.
            if (legendItemView._data._color() != null) {
                color = legendItemView._data._color();
            }
            if (legendItemView._getLegendView()._iconColor() != null) {
                color = legendItemView._getLegendView()._iconColor();
            }
            // With no source giving a colour, the symbol still gets the default style colour, so
            // the result is never null from this step.
            if (color == null) {
                color = _CssColor._defaultStyleColor();
            }
            return color;
        }

        /// <summary>
        /// Returns true only for an itemized content view in which each item view bound to the same
        /// data model as this one has a symbol whose shared colour is non-null. If the content view
        /// is not itemized, the result is false.
        /// </summary>
        private bool isIndependent(ILegendItemView legendItemView)
        {
            var contentView = legendItemView._getLegendView()._contentView();
            if (contentView is IItemizedLegendContentView) {
                var sameModelItemViews = ArrayExtension.filter<ILegendItemView>((contentView as IItemizedLegendContentView)._legendItemViews(),
                    (item) => (object)item._data._getIItemizedLegendDataModel() == (object)legendItemView._data._getIItemizedLegendDataModel());
                var symbolViews = ArrayExtension.map<ICartesianLegendSymbolView, ILegendItemView>(sameModelItemViews, (item) => item._getSymbolView() as ICartesianLegendSymbolView);
                return !ArrayExtension.some<ICartesianLegendSymbolView>(symbolViews, (symbolView) => symbolView._sameColor() == null);
            }
            return false;
        }
    }
}
