/*
 * Builds the style of a line legend symbol in a parallel chart, through a shared instance and with
 * the color from the symbol's color builder. Settings are layered in order, and later ones can
 * override earlier ones. The base fill and stroke come first, then the config style option and the
 * merged data point style option. Selection styles follow when the plot area has a selection, then
 * symbol-specific or line-specific options under the same selection rule. The filtered-out style
 * comes last. The style comparer used by the base class depends on whether the symbol is shown.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelLineLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        private static ILegendSymbolStyleBuilder s_instance;

        [MethodImpl(MethodImplOptions.Synchronized)]
        [return: PublicAPI]
        public static ILegendSymbolStyleBuilder _legendSymbolStyleBuilder()
        {
            if (s_instance == null)
            {
                s_instance = new _ParallelLineLegendSymbolStyleBuilder();
            }
            return s_instance;
        }

        [CanBeNull]
        public override IStyle _buildLegendSymbolStyle([NotNull] ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            IColor color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);

            IStyle style = _StyleUtility._buildStyle();

            // When the line is drawn rather than the symbol, the related series view's color
            // replaces the builder color if there is one.
            if (!isSymbol)
            {
                IColor seriesViewColor = _LegendUtility._getRelatedSeriesViewColor(legendSymbolView);
                if (seriesViewColor != null)
                {
                    color = seriesViewColor;
                }
            }

            // Fill and stroke stay unset when no color was found.
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }

            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            var dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            var selectedStyle = legendSymbolView._getSelectedStyle();
            var unselectStyle = legendSymbolView._getUnselectedStyle();
            var relatedPointViewStyle = _getRelatedPointViewsStyle(legendSymbolView);
            var relatedPointViewSelectedStyle = _getRelatedPointViewsSelectedStyle(legendSymbolView);
            var relatedPointViewUnselectedStyle = _getRelatedPointViewsUnselectedStyle(legendSymbolView);

            // Merges the related point views' styles into the legend symbol's own style options
            // before they are applied, one merge each for normal, selected and unselected styles.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedPointViewStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedPointViewSelectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectStyle, relatedPointViewUnselectedStyle);

            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);

            // If the item is selected it gets the selected style. Otherwise it gets the unselected
            // style only if it has related views, so an item with zero related views keeps its
            // base look while something else is selected.
            bool isSelected = legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection();
            if (isSelected)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                }
                else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                {
                    _OptionUtility._applyDataPointStyleOption(style, unselectStyle);
                }
            }

            // isSymbol decides whether symbol-specific or line-specific options are applied, each
            // using the same selection rule as above.
            if (isSymbol)
            {
                _OptionUtility._applyDataPointSymbolStyleOption(style, dataPointStyleOption);
                if (isSelected)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, selectedStyle);
                    }
                    else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, unselectStyle);
                    }
                }
            }
            else
            {
                _OptionUtility._applyDataPointLineStyleOption(style, dataPointStyleOption);
                if (isSelected)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        _OptionUtility._applyDataPointLineStyleOption(style, selectedStyle);
                    }
                    else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                    {
                        _OptionUtility._applyDataPointLineStyleOption(style, unselectStyle);
                    }
                }
            }

            var itemView = legendSymbolView._legendItemView();
            // Applied last, so a filtered item's filtered-out style overrides everything set
            // before it.
            if (itemView._data._filtered)
            {
                _StyleUtility._applyStyle(style, itemView._filteredOutSymbolStyle);
            }
            return style;
        }

        [CanBeNull]
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer([NotNull] ILegendSymbolView legendSymbolView)
        {
            // Uses the comparer variant that includes symbol styling when the symbol is shown, and
            // the line-only variant otherwise.
            if (legendSymbolView._showSymbol())
            {
                return _LegendSymbolLinePointViewWithSymbolStyleComparer._legendSymbolLinePointViewWithSymbolStyleComparer;
            }
            else
            {
                return _LegendSymbolLinePointViewStyleComparer._legendSymbolLinePointViewStyleComparer;
            }
        }
    }
}
