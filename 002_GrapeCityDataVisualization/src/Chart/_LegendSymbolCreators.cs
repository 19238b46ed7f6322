/*
 * Builds the style of a legend symbol from background styling through one lazily created shared
 * builder. The symbol starts with a single legend color for fill and stroke. The view's data
 * point, selected and unselected styles are each merged with styles from related point views, and
 * one is applied on top depending on plot-area selection.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class _BackgroundColorLegendStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        /// <summary>
        /// Filled on the first call of _defaultLegendSymbolStyleBuilder and reused afterwards.
        /// </summary>
        private static ILegendSymbolStyleBuilder? _instance = null;

        //#multi-threading
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _defaultLegendSymbolStyleBuilder()
        {
            // The Synchronized attribute locks this static method on the type, so concurrent first
            // calls still create only one instance.
            if (_instance == null)
            {
                _instance = new _BackgroundColorLegendStyleBuilder();
            }
            return _instance;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            // Starts from a style built with every argument null, so the legend color set below is
            // its only initial paint.
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null)!;
            IColor? color = null;
            ISelectionStyleOption? selectedStyle = null;
            ISelectionStyleOption? unselectedStyle = null;
            if (color == null)
            {
                color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
                style.fill = color;
                style.stroke = color;
            }

            IDataPointStyleOption dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            IDataPointStyleOption relatedPointViewsStyle = _getRelatedPointViewsStyle(legendSymbolView);//#LegendRelatedStyle
            // The merge's return value is not used; the later branch applies dataPointStyleOption
            // itself.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedPointViewsStyle);

            //#AutoSelect
            selectedStyle = legendSymbolView._getSelectedStyle();
            ISelectionStyleOption relatedPointViewsSelectedStyle = _getRelatedPointViewsSelectedStyle(legendSymbolView);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedPointViewsSelectedStyle);

            unselectedStyle = legendSymbolView._getUnselectedStyle();
            ISelectionStyleOption relatedPointViewsUnselectedStyle = _getRelatedPointViewsUnselectedStyle(legendSymbolView);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, relatedPointViewsUnselectedStyle);

            // With a selection, a selected item takes the selected style, and an unselected item
            // takes the unselected style only if it has a related view; with zero related views it
            // keeps just the legend color.
            if (context.hasSelectionInPlotArea)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyBackgroundStyleOption(style, selectedStyle);
                }
                else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                {
                    _OptionUtility._applyBackgroundStyleOption(style, unselectedStyle);
                }
            }
            else
            {
                _OptionUtility._applyBackgroundStyleOption(style, dataPointStyleOption);
            }
            return style;
        }

        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
            // Related point view styles are compared on background style alone, the only part this
            // builder applies.
            return CommonDataPointStyleOptionEqualityComparer.BackgroundStyle;
        }
    }
}
