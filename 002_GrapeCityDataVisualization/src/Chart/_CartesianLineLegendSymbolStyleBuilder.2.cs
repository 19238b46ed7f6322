/*
 * Builds the stroke style for a line legend symbol in a Cartesian chart, working in layers. It
 * starts from an empty style and sets the stroke colour, letting the related series colour
 * override the default builder's colour. Next it applies the chart config style, then the symbol's
 * data point options merged with those of related point views, with selection options on top. The
 * line-specific options are applied afterwards with the same selection rule. A filtered-out item
 * gets its own style last. The comparer used to group point view styles depends on whether the
 * symbol is shown.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLineLegendSymbolStyleBuilder : _DefaultLegendSymbolStyleBuilder, ICartesianLineLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        private static ICartesianLineLegendSymbolStyleBuilder _cartesianLineLegendSymbolStyleBuilder_Instance;

        /// <summary>
        /// Lazily created shared instance; the Synchronized attribute locks on the type, so
        /// concurrent first calls produce one builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ICartesianLineLegendSymbolStyleBuilder _cartesianLineLegendSymbolStyleBuilder()
        { if (_cartesianLineLegendSymbolStyleBuilder_Instance == null) _cartesianLineLegendSymbolStyleBuilder_Instance = new _CartesianLineLegendSymbolStyleBuilder(); return _cartesianLineLegendSymbolStyleBuilder_Instance; }

        public IStyle _buildLegendSymbolLineStyle(ILegendSymbolView legendSymbolView, IRenderContext context)
        {
            // All seven arguments are null, which starts from an empty style; every later step
            // only adds to it or overrides it.
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            var color = _DefaultLegendSymbolColorBuilder._defaultLegendSymbolColorBuilder()._buildLegendSymbolColor(legendSymbolView);
            // A colour found on the related series view wins over the default legend colour. If
            // both are null, the stroke is left unset here.
            var seriesColor = _LegendUtility._getRelatedSeriesViewColor(legendSymbolView);
            if (seriesColor != null) {
                color = seriesColor;
            }
            if (color != null) {
                style.stroke = color;
            }
            // The style option from the chart's config, reached through the legend and its plot
            // area definition, is applied after the colour, so it can override the stroke.
            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            var dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            var selectedStyle = legendSymbolView._getSelectedStyle();
            var unselectedStyle = legendSymbolView._getUnselectedStyle();
            var relatedStyle = this._getRelatedPointViewsStyle(legendSymbolView);
            var relatedSelectedStyle = this._getRelatedPointViewsSelectedStyle(legendSymbolView);
            var relatedUnselectedStyle = this._getRelatedPointViewsUnselectedStyle(legendSymbolView);
            // The styles of related point views are merged into the symbol's own base, selected
            // and unselected options before any of them is applied.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedSelectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, relatedUnselectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
            // Selection styling applies only when something in the plot area is selected. Selected
            // items get the selected options. Unselected items get the unselected options only if
            // they have at least one related model, so an item with zero related models keeps its
            // base look.
            if (context.hasSelectionInPlotArea) {
                if (legendSymbolView._legendItemView()._isSelected()) {
                    _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                } else if (legendSymbolView._legendItemView().relatedModels().Count > 0) {
                    _OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
                }
            }

            // A second pass applies the line-specific parts of the same options, following the
            // same selection rule as the first pass.
            _OptionUtility._applyDataPointLineStyleOption(style, dataPointStyleOption);
            if (context.hasSelectionInPlotArea) {
                if (legendSymbolView._legendItemView()._isSelected()) {
                    _OptionUtility._applyDataPointLineStyleOption(style, selectedStyle);
                } else if (legendSymbolView._legendItemView().relatedModels().Count > 0) {
                    _OptionUtility._applyDataPointLineStyleOption(style, unselectedStyle);
                }
            }

            var legendItemView = legendSymbolView._legendItemView();
            // The filtered-out style is applied last so that it overlays every earlier layer.
            if (legendItemView._data._filtered) {
                _StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
            }
            return style;
        }

        /// <summary>
        /// A visible symbol needs a comparer that also takes the symbol's styling into account; a
        /// hidden one uses the plain line comparer.
        /// </summary>
        protected override IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView) {
            if (legendSymbolView._showSymbol()) {
                return _LegendSymbolLinePointViewWithSymbolStyleComparer._legendSymbolLinePointViewWithSymbolStyleComparer;
            }
            return _LegendSymbolLinePointViewStyleComparer._legendSymbolLinePointViewStyleComparer;
        }
    }
}
