/*
 * Builds a legend symbol's style in which fill and stroke both take the symbol's color, then
 * layers data point and selection style options over it. A lazily created shared instance serves
 * as the default builder. The style build starts from an empty style and merges the related point
 * views' common, selected and unselected styles into the symbol's own options. It then applies the
 * common background options. Only when the plot area has a selection does it apply the selected
 * style (for a selected item) or the unselected style (for an unselected item that has related
 * views).
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 使用数据点的Background颜色、使用Line的Stroke颜色 的样式。
    /// </summary>
    public class _BackgroundColorLegendStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        /// <summary>
        /// Shared instance, created on the first call to the accessor below; the Synchronized
        /// attribute makes concurrent first calls take a lock, so only one instance is stored.
        /// </summary>
        static ILegendSymbolStyleBuilder _instance;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _defaultLegendSymbolStyleBuilder()
        {
            if (_instance == null)
            {
                _instance = new _BackgroundColorLegendStyleBuilder();
            }

            return _instance;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {

            var backgroundStyle = _StyleUtility._buildStyle(null, null, null, null, null);

            var color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);

            // When no color is produced, fill and stroke stay unset and only the option styles
            // applied below can set them.
            if(color != null)
            {
                backgroundStyle.fill = color;
                backgroundStyle.stroke = color;
            }
            
            var dataPointStyleOption = legendSymbolView._getDataPointStyleOption();

            var selectedStyle = legendSymbolView._getSelectedStyle();
            var unselectedStyle = legendSymbolView._getUnselectedStyle();

            var commonDataPointStyleOption = _getRelatedPointViewsStyle(legendSymbolView);

            var selectedDataPointOption = _getRelatedPointViewsSelectedStyle(legendSymbolView);
            var unselectedDataPointOption = _getRelatedPointViewsUnselectedStyle(legendSymbolView);

            // These merges must run before any apply call, so the related point views' styles
            // reach the options that get applied.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, commonDataPointStyleOption);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, selectedDataPointOption);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, unselectedDataPointOption);

            _OptionUtility._applyBackgroundStyleOption(backgroundStyle, dataPointStyleOption);

            // Without a selection in the plot area, neither selection style is applied.
            if (legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection())
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyBackgroundStyleOption(backgroundStyle, selectedStyle);
                }
                else if (legendSymbolView._legendItemView()._getRelatedViewCount()>0)
                {
                    // An unselected item with no related views keeps the style built so far.
                    _OptionUtility._applyBackgroundStyleOption(backgroundStyle, unselectedStyle);
                }
            }
            
            return backgroundStyle;
        }

        /// <summary>
        /// Related point styles are compared only by their background style.
        /// </summary>
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
            return _StyleOptionComparer._singleton;
        }
    }
}
