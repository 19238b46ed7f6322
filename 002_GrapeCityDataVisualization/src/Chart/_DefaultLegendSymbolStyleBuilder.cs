/*
 * The style of each legend symbol is built as layers applied in order, each able to override the
 * one before: the symbol color (for a line, the related series view color when there is one), the
 * config style, the merged data point style, the selection style, and then the symbol-only or
 * line-only parts. The filtered-out style is applied last. One shared builder is created lazily
 * through a synchronized accessor.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds the style of a legend symbol from the symbol color, the chart style, the data point style
    /// shared by the related point views and the selection state: with the symbol style for a symbol,
    /// with the line style otherwise. Filtered-out items get the filtered-out style last.
    /// </summary>
    public class _DefaultLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder
    {
        private static ILegendSymbolStyleBuilder s_instance;

        /// <summary>
        /// On a static method, Synchronized locks on the type, so concurrent first calls through
        /// this accessor create only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _defaultLegendSymbolStyleBuilder()
        {
            if (s_instance == null)
            {
                s_instance = new _DefaultLegendSymbolStyleBuilder();
            }
            return s_instance;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            // Starts from a style with every part null, so only the layers below set values.
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            var color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            // For a line, a non-null related series color replaces the builder's color; a null one
            // keeps it.
            if (!isSymbol)
            {
                var seriesViewColor = _LegendUtility._getRelatedSeriesViewColor(legendSymbolView);
                if (seriesViewColor != null)
                {
                    color = seriesViewColor;
                }
            }
            // A null color leaves fill and stroke unset for later layers to fill.
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }
            var legendItemView = legendSymbolView._legendItemView();
            _OptionUtility._applyStyleOption(style, legendItemView._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            var dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            var selectedStyle = legendSymbolView._getSelectedStyle();
            var unselectedStyle = legendSymbolView._getUnselectedStyle();
            // The related point views' styles are merged into the option objects the symbol view
            // returns, which are then used as the data point and selection layers.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, _getRelatedPointViewsStyle(legendSymbolView));
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, _getRelatedPointViewsSelectedStyle(legendSymbolView));
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, _getRelatedPointViewsUnselectedStyle(legendSymbolView));

            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
            // Choice of selection layer: no selection in the plot area means none; a selected item
            // gets the selected style; an unselected item with related views gets the unselected
            // style; an unselected item with no related views gets none.
            var hasSelection = legendItemView._getLegendView()._getPlotAreaView()._hasSelection();
            ISelectionStyleOption selectionStyle = null;
            if (hasSelection)
            {
                if (legendItemView._isSelected())
                {
                    selectionStyle = selectedStyle;
                }
                else if (legendItemView._getRelatedViewCount() > 0)
                {
                    selectionStyle = unselectedStyle;
                }
            }
            if (selectionStyle != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, selectionStyle);
            }
            // The data point option is applied before the selection option in both branches, so
            // selection values win.
            if (isSymbol)
            {
                _OptionUtility._applyDataPointSymbolStyleOption(style, dataPointStyleOption);
                if (selectionStyle != null)
                {
                    _OptionUtility._applyDataPointSymbolStyleOption(style, selectionStyle);
                }
            }
            else
            {
                _OptionUtility._applyDataPointLineStyleOption(style, dataPointStyleOption);
                if (selectionStyle != null)
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, selectionStyle);
                }
            }
            // Applied last so the filtered-out look overrides every earlier layer.
            if (legendItemView._data._filtered)
            {
                _StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
            }
            return style;
        }
    }
}
