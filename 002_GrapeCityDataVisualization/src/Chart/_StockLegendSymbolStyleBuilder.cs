/*
 * Builds the style for a stock legend symbol in layers, with each later step overriding the
 * earlier ones. It starts from the symbol colour and the config style, then adds the merged
 * data-point options and the selection styles. Alternate styles come next, but only when the plot
 * sets no altStyle and some related stock point is alternate. The filtered-out style goes on last.
 * A single shared instance is handed out through a synchronized accessor.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    ///     <para>The legend symbol style builder.</para>
    /// </summary>
    public class _StockLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        /// <summary>
        /// Created lazily on the first call to the accessor below and shared by every stock legend
        /// symbol view.
        /// </summary>
        private static ILegendSymbolStyleBuilder _instance;

        /// <summary>
        /// Synchronized on a static method locks on the type. Concurrent first calls therefore
        /// still create only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _stockLegendSymbolStyleBuilder()
        {
            if (_StockLegendSymbolStyleBuilder._instance == null)
            {
                _StockLegendSymbolStyleBuilder._instance = new _StockLegendSymbolStyleBuilder();
            }
            return _StockLegendSymbolStyleBuilder._instance;
        }

        // #DataPointOption #ValueOption
        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            IStyle style = null;
            IColor strokeColor = null;
            var selected = false;
            IDataPointStyleOption dataPointStyleOption = null, relatedPointViewsStyle = null;
            ISelectionStyleOption selectedStyle = null, unselectedStyle = null, relatedPointViewsSelectedStyle = null, relatedPointViewsUnselectedStyle = null;

            // The colour builder supplies the stroke. If it returns null, the stroke is left for
            // later layers to set.
            strokeColor = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

            if (strokeColor != null)
            {
                style.stroke = strokeColor;
            }

            // The plot area's config style is the base layer. Every data-point, selection and
            // filter style below can override it.
            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            // #DataPointOption
            dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            selectedStyle = legendSymbolView._getSelectedStyle();
            unselectedStyle = legendSymbolView._getUnselectedStyle();
            relatedPointViewsSelectedStyle = _getRelatedPointViewsSelectedStyle(legendSymbolView);
            relatedPointViewsUnselectedStyle = _getRelatedPointViewsUnselectedStyle(legendSymbolView);
            relatedPointViewsStyle = _getRelatedPointViewsStyle(legendSymbolView);

            // These merges combine the symbol's own options with those of its related point views,
            // so that the legend symbol matches the stock points it stands for. They must run
            // before the options are applied.
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedPointViewsSelectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, relatedPointViewsUnselectedStyle);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedPointViewsStyle);

            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);

            // Selection styles apply only while something in the plot area is selected. A selected
            // item gets the selected style. An unselected item gets the unselected style only if
            // it has related views; with none, it keeps its normal look.
            selected = legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection();
            if (selected)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                }
                else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                {
                    _OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
                }
            }

            // By default, the alt style will only be applied when there is alt point.
            // #AltStyle
            if (legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition()._plotConfigOption.altStyle == null)
            {
                // With no alternate stock point among the related views, no alt style is applied,
                // even when one is defined on the related point views.
                if (_hasAlternative(legendSymbolView))
                {
                    // The alt variants are layered in the same order as the normal styles: first
                    // the base style, then the selected or unselected style, chosen by the same
                    // rules.
                    _OptionUtility._applyDataPointAltlStyleOption(style, relatedPointViewsStyle);
                    if (selected)
                    {
                        if (legendSymbolView._legendItemView()._isSelected())
                        {
                            _OptionUtility._applyDataPointAltlStyleOption(style, relatedPointViewsSelectedStyle);
                        }
                        else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                        {
                            _OptionUtility._applyDataPointAltlStyleOption(style, relatedPointViewsUnselectedStyle);
                        }
                    }
                }
            }

            // The filtered-out style is applied last, so it overrides every selection and alt
            // style above it.
            var dataModel = legendSymbolView._legendItemView();
            if (dataModel._data._filtered)
            {
                _StyleUtility._applyStyle(style, dataModel._filteredOutSymbolStyle);
            }

            return style;
        }

        // If any related stock point view is an alternate point, the alt style is used.
        private bool _hasAlternative(ILegendSymbolView legendSymbolView)
        {
            var dataModel = legendSymbolView._legendItemView()._data;
            if (dataModel is IDataPointLegendItemDataModel)
            {
                var relatedPointViews = (dataModel as IDataPointLegendItemDataModel)._getRelatedPointViews();
                // Views that are not stock points are ignored. An empty list gives false, and the
                // search stops at the first alternate stock point.
                return relatedPointViews.some(x => x is IStockPointView && (x as IStockPointView)._isAlternate());
            }
            return false;
        }

        private bool _dataPointStyleOptionEquals(IDataPointStyleOption x, IDataPointStyleOption y, bool xUseAlt, bool yUseAlt)
        {
            // The same instance counts as equal only when neither side uses its alt style.
            // Otherwise the comparison below still runs.
            if (x == y && !xUseAlt && !yUseAlt) 
            {
                return true;
            }

            IStyleOption styleAlt1 = null, styleAlt2 = null;
            // Each side's alt style takes part only when its flag is set. Otherwise null is
            // passed, and the comparison relies on the base styles x and y.
            styleAlt1 = xUseAlt ? x.altStyle : null;
            styleAlt2 = yUseAlt ? y.altStyle : null;

            return _StyleOptionExtension._isStyleOptionWithBaseStyleEquals(styleAlt1, styleAlt2, x, y);
        }
    }
}
