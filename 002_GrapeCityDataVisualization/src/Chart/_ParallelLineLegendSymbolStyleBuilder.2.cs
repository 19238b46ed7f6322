/*
 * Builds the style of a line legend symbol in parallel charts, either the marker (isSymbol true)
 * or the line part. Color comes from the symbol's color builder; for the line part, a non-null
 * related series color replaces it. Then the plot-area config style is applied. The symbol's
 * normal, selected and unselected options are merged with those of the related point views and
 * applied to the style built so far. The filtered-out style is applied last. One shared instance
 * is built lazily behind a synchronized accessor.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelLineLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        private static ILegendSymbolStyleBuilder _instance;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _legendSymbolStyleBuilder()
        {
            if (_instance == null)
            {
                _instance = new _ParallelLineLegendSymbolStyleBuilder();
            }
            return _instance;
        }
        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            var style = _StyleUtility._buildStyle(null);
            var color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);

            // For the line part, the series line color wins over the builder's symbol color when
            // it is not null.
            if (!isSymbol)
            {
                var lineColor = _LegendUtility._getRelatedSeriesViewColor(legendSymbolView);
                if (lineColor != null)
                {
                    color = lineColor;
                }
            }

            // Fill and stroke are both set from one color, so marker and line start the same.
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }

            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            IDataPointStyleOption normalOption = legendSymbolView._getDataPointStyleOption();
            ISelectionStyleOption selectedOption = legendSymbolView._getSelectedStyle();
            ISelectionStyleOption unselectedOption = legendSymbolView._getUnselectedStyle();

            IDataPointStyleOption relatedPointViewsStyle = _getRelatedPointViewsStyle(legendSymbolView);
            ISelectionStyleOption relatedSelectedOption = _getRelatedPointViewsSelectedStyle(legendSymbolView);
            ISelectionStyleOption relatedUnselectedOption = _getRelatedPointViewsUnselectedStyle(legendSymbolView);

            // The symbol's own options are merged with those gathered from related point views
            // before any of them is applied.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(normalOption, relatedPointViewsStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedOption, relatedSelectedOption);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedOption, relatedUnselectedOption);

            _OptionUtility._applyDataPointStyleOption(style, normalOption);

            // Selection styles apply only while something in the plot area is selected. A selected
            // item gets the selected option. An unselected item gets the unselected option only if
            // it has related models, so an item with none keeps its normal look.
            if (context.hasSelectionInPlotArea)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, selectedOption);
                }
                else if (legendSymbolView._legendItemView().relatedModels().Count > 0)
                {
                    _OptionUtility._applyDataPointStyleOption(style, unselectedOption);
                }
            }

            // The same normal-then-selection order is repeated with the marker-specific or the
            // line-specific options, depending on which part is drawn.
            if (isSymbol)
            {
                _OptionUtility._applyDataPointSymbolStyleOption(style, normalOption);
                if (context.hasSelectionInPlotArea)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, selectedOption);
                    }
                    else if (legendSymbolView._legendItemView().relatedModels().Count > 0)
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, unselectedOption);
                    }
                }
            }
            else
            {
                _OptionUtility._applyDataPointLineStyleOption(style, normalOption);
                if (context.hasSelectionInPlotArea)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        _OptionUtility._applyDataPointLineStyleOption(style, selectedOption);
                    }
                    else if (legendSymbolView._legendItemView().relatedModels().Count > 0)
                    {
                        _OptionUtility._applyDataPointLineStyleOption(style, unselectedOption);
                    }
                }
            }

            var legendItemView = legendSymbolView._legendItemView();
            // The filtered-out style is applied last, onto the finished style, for items whose
            // data is marked filtered.
            if (legendItemView._data._filtered)
            {
                _StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
            }
            return style;
        }

        /// <summary>
        /// Returns the comparer for related point view styles: one that includes symbol properties
        /// when the symbol is shown, otherwise one for line properties only.
        /// </summary>
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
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
