using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Default builder of the color of a legend symbol: the color of the legend item, overridden by
    /// the icon color of the legend; the default style color when neither is set.
    /// </summary>
    public class _DefaultLegendSymbolColorBuilder : ILegendSymbolColorBuilder
    {
        private static ILegendSymbolColorBuilder s_instance;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolColorBuilder _defaultLegendSymbolColorBuilder()
        {
            if (s_instance == null)
            {
                s_instance = new _DefaultLegendSymbolColorBuilder();
            }
            return s_instance;
        }

        public IColor _buildLegendSymbolColor(ILegendSymbolView legendSymbolView)
        {
            var legendItemView = legendSymbolView._legendItemView();
            IColor color = legendItemView._data._color();
            var iconColor = legendItemView._getLegendView()._iconColor();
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
