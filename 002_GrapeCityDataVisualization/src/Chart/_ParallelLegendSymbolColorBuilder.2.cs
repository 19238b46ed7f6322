/*
 * Picks the color of a legend symbol for parallel charts through one shared instance. Later
 * sources replace earlier ones. For a shape legend that is not also a color legend, it starts from
 * the color of the related point views. The item's own color replaces that, and the legend view's
 * icon color replaces the item's color. If all of these are null, the default style color is used.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelLegendSymbolColorBuilder : ILegendSymbolColorBuilder
    {
        private static ILegendSymbolColorBuilder _instance;
        /// <summary>
        /// Synchronized on a static method locks the type, so concurrent first calls create only
        /// one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolColorBuilder _legendSymbolColorBuilder()
        {
            if (_instance == null)
            {
                _instance = new _ParallelLegendSymbolColorBuilder();
            }
            return _instance;
        }
        public IColor _buildLegendSymbolColor(ILegendSymbolView legendSymbolView)
        {
            var legendItem = legendSymbolView._legendItemView();
            IColor color = null;
            if (_LegendUtility._isType(legendItem._data._getIItemizedLegendDataModel(), LegendType.Shape))
            {
                if (!_LegendUtility._isType(legendItem._data._getIItemizedLegendDataModel(), LegendType.Color))
                {
                    color = _LegendUtility._getRelatedPointViewsColor(legendSymbolView);
                }
            }

            IColor legendItemColor = legendItem._data._color();
            if (legendItemColor != null)
            {
                color = legendItemColor;
            }

            var iconColor = legendItem._getLegendView()._iconColor();
            if (iconColor != null)
            {
                color = iconColor;
            }

            if (color == null)
            {
                color = _CssColor._defaultStyleColor();
            }
            return color;
        }
    }
}
