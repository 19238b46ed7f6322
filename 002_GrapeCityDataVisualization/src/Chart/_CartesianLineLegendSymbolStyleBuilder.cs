using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Defines a builder of line style for a symbol of cartesian line legend item.
    /// </summary>
    public class _CartesianLineLegendSymbolStyleBuilder : _DefaultLegendSymbolStyleBuilder, ICartesianLineLegendSymbolStyleBuilder {
        private static ICartesianLineLegendSymbolStyleBuilder _instance;
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>The instance.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static ICartesianLineLegendSymbolStyleBuilder _cartesianLineLegendSymbolStyleBuilder() {
            if (_instance == null) {
                _instance = new _CartesianLineLegendSymbolStyleBuilder();
            }
            return _instance;
        }

        /// <summary>
        /// Builds the line style of a specified symbol of cartesian line legend item.
        /// </summary>
        /// <param name="legendSymbolView">The symbol view to build the line style for.</param>
        /// <param name="context">The render context in which the line style is built.</param>
        /// <returns>An object with line style.</returns>
        public IStyle _buildLegendSymbolLineStyle(ILegendSymbolView legendSymbolView, IRenderContext context) {
            // This starts from an empty style, so each later step only adds or overrides
            // properties.
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            var color = _DefaultLegendSymbolColorBuilder._defaultLegendSymbolColorBuilder()._buildLegendSymbolColor(legendSymbolView);
            var dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            // The related series view color, when present, replaces the default builder's color.
            var styleColor = _LegendUtility._getRelatedSeriesViewColor(legendSymbolView);
            if (styleColor != null) {
                color = styleColor;
            }
            if (color != null) {
                style.stroke = color;
            }
            // The config style is applied after the stroke is set, so it can override that stroke.
            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);
            var mergedDataPointStyleOption = _getRelatedPointViewsStyle(legendSymbolView);
            var selectedStyle = legendSymbolView._getSelectedStyle();
            var mergedSelectedStyle = _getRelatedPointViewsSelectedStyle(legendSymbolView);
            var unselectedStyle = legendSymbolView._getUnselectedStyle();
            var mergedUnselectedStyle = _getRelatedPointViewsUnselectedStyle(legendSymbolView);
            // The related point views' styles are merged into the symbol's own options before
            // anything is applied to the style.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, mergedDataPointStyleOption);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, mergedSelectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, mergedUnselectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
            var hasSelection = legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection();
            // The selected style applies to a selected item. The unselected style applies only to
            // an unselected item that has related views. With no selection, neither applies.
            if (hasSelection) {
                if (legendSymbolView._legendItemView()._isSelected()) {
                    _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                } else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0) {
                    _OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
                }
            }
            // Line-specific options go after the general ones, and the same selection rule is
            // repeated. This lets selection line settings win over the base line options.
            _OptionUtility._applyDataPointLineStyleOption(style, dataPointStyleOption);
            if (hasSelection) {
                if (legendSymbolView._legendItemView()._isSelected()) {
                    _OptionUtility._applyDataPointLineStyleOption(style, selectedStyle);
                } else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0) {
                    _OptionUtility._applyDataPointLineStyleOption(style, unselectedStyle);
                }
            }
            var legendItemView = legendSymbolView._legendItemView();
            // The filtered-out style is applied last, so it overrides every earlier setting for
            // filtered items.
            if (legendItemView._data._filtered) {
                _StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
            }
            return style;
        }

        /// <summary>
        /// Creates a legend symbol point view style comparer.
        /// </summary>
        /// <param name="legendSymbolView">The legend symbol view with which the comparer is created.</param>
        /// <returns>The legend symbol point view style comparer.</returns>
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView) {
            // Symbols that show a marker need a comparer that also weighs marker style. Without
            // one, the points would be grouped as equal too eagerly.
            if (legendSymbolView._showSymbol()) {
                return _LegendSymbolLinePointViewWithSymbolStyleComparer._legendSymbolLinePointViewWithSymbolStyleComparer;
            }
            return _LegendSymbolLinePointViewStyleComparer._legendSymbolLinePointViewStyleComparer;
        }
    }
}
