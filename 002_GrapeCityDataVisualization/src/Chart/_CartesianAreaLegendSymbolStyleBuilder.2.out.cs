// Copies kept out of the build, moved unchanged from _CartesianAreaLegendSymbolStyleBuilder.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds legend symbol styles for cartesian area plots. It keeps a shared instance and decides
    /// when the plot's alternate style shows in the legend.
    /// </summary>
    public class _CartesianAreaLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        /// <summary>
        /// Shared instance, created on first use inside a method synchronized on the type.
        /// </summary>
        private static _CartesianAreaLegendSymbolStyleBuilder _cartesianAreaLegendSymbolStyleBuilder_Instance;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _CartesianAreaLegendSymbolStyleBuilder _cartesianAreaLegendSymbolStyleBuilder()
        { if (_cartesianAreaLegendSymbolStyleBuilder_Instance == null) _cartesianAreaLegendSymbolStyleBuilder_Instance = new _CartesianAreaLegendSymbolStyleBuilder(); return _cartesianAreaLegendSymbolStyleBuilder_Instance; }

        /// <summary>
        /// Returns the plot's alternate style only when three things hold: it is set, the legend
        /// item's data is a data point legend model with at least one related point view, and every
        /// related cartesian range point has previous greater than value. Point views that are not
        /// cartesian range points are skipped, so the alternate style is returned when none of them
        /// are.
        /// </summary>
        private GrapeCity.DataVisualization.Options.IDataPointStyleOption getAltStyle(ILegendSymbolView legendSymbolView) {
            var altStyle = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition()._plotConfigOption.altStyle;
            if (altStyle == null)
            {
                return null;
            }
            var data = legendSymbolView._legendItemView()._data;
            if (!(data is _BaseDataPointLegendItemDataModel))
            {
                return null;
            }
            var pointViews = (data as _BaseDataPointLegendItemDataModel)._getRelatedPointViews();
            if (pointViews.Count == 0) {
                return null;
            }
            foreach (var pointView in pointViews) {
                if (!(pointView is ICartesianPointView)) {
                    continue;
                }
                var cartesianPointView = pointView as ICartesianPointView;
                if (!cartesianPointView._isRangePointView()) {
                    continue;
                }
                var displayValue = cartesianPointView._getDisplayValue();
                // A missing previous or value counts as 0. Previous 5 with value 3 passes;
                // previous 3 with value 5 returns null.
                double previous = displayValue.previous != null ? displayValue.previous.Value : 0;
                double value = displayValue.value != null ? displayValue.value.Value : 0;
                if (previous <= value)
                {
                    return null;
                }
            }
            return altStyle;
        }

        /// <summary>
        /// Layers the style in a fixed order, each later step overriding what it sets: legend
        /// colour as fill and stroke, chart-wide style, merged data point style, selection styles,
        /// symbol or quadrangle styles, filtered-out style, and finally the alternate style for
        /// entries without a symbol.
        /// </summary>
        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            var color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            if (color != null) {
                style.fill = color;
                style.stroke = color;
            }
            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            var dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            var selectedStyle = legendSymbolView._getSelectedStyle();
            var unselectedStyle = legendSymbolView._getUnselectedStyle();
            // isSymbol chooses whether related point views or related series views supply the
            // extra styles merged in next.
            var relatedStyle = isSymbol ? _getRelatedPointViewsStyle(legendSymbolView) : _getRelatedSeriesViewsStyle(legendSymbolView);
            var relatedSelectedStyle = isSymbol ? _getRelatedPointViewsSelectedStyle(legendSymbolView) : _getRelatedSeriesViewsSelectedStyle(legendSymbolView);
            var relatedUnselectedStyle = isSymbol ? _getRelatedPointViewsUnselectedStyle(legendSymbolView) : _getRelatedSeriesViewsUnselectedStyle(legendSymbolView);

            // Related styles are merged with the legend symbol's own options before anything is
            // applied, so both sources reach the style.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedSelectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, relatedUnselectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
            // Selection styles apply only when something in the plot area is selected. A selected
            // item gets the selected style; otherwise the unselected style applies only if the
            // item has related models, so items tied to nothing keep their normal look.
            if (context.hasSelectionInPlotArea) {
                if (legendSymbolView._legendItemView()._isSelected()) {
                    _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                } else if (legendSymbolView._legendItemView().relatedModels().Count > 0) {
                    _OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
                }
            }

            if (isSymbol) {
                _OptionUtility._applyDataPointSymbolStyleOption(style, dataPointStyleOption);
                if (context.hasSelectionInPlotArea) {
                    if (legendSymbolView._legendItemView()._isSelected()) {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, selectedStyle);
                    } else if (legendSymbolView._legendItemView().relatedModels().Count > 0) {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, unselectedStyle);
                    }
                }
            } else {
                // Entries without a symbol draw the area shape. They therefore get the quadrangle
                // parts of the data point, selected and unselected styles, under the same
                // selection rules, instead of the symbol styles.
                if (dataPointStyleOption != null && dataPointStyleOption.quadrangleStyle != null) {
                    _OptionUtility._applyStyleOption(style, dataPointStyleOption.quadrangleStyle);
                }
                if (context.hasSelectionInPlotArea) {
                    if (legendSymbolView._legendItemView()._isSelected()) {
                        if (selectedStyle != null && selectedStyle.quadrangleStyle != null) {
                            _OptionUtility._applyStyleOption(style, selectedStyle.quadrangleStyle);
                        }
                    } else if (legendSymbolView._legendItemView().relatedModels().Count > 0) {
                        if (unselectedStyle != null && unselectedStyle.quadrangleStyle != null) {
                            _OptionUtility._applyStyleOption(style, unselectedStyle.quadrangleStyle);
                        }
                    }
                }
            }

            var legendItemView = legendSymbolView._legendItemView();
            // Filtered-out items get the legend item's filtered style over everything applied
            // before it.
            if (legendItemView._data._filtered) {
                _StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
            }
            if (!isSymbol) {
                // Applied last, so an alternate style returned by getAltStyle overrides even the
                // filtered style.
                _OptionUtility._applyDataPointStyleOption(style, getAltStyle(legendSymbolView));
            }
            return style;
        }

        protected override IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView) {
            // Entries that show a symbol compare related point view styles with the symbol parts
            // included; other entries use the area comparer.
            if (legendSymbolView._showSymbol()) {
                return _DefaultLegendSymbolPointViewWithSymbolStyleComparer._defaultLegendSymbolPointWithSymbolStyleComparer;
            }
            return _LegendSymbolAreaPointViewStyleComparer._legendSymbolAreaPointViewStyleComparer;
        }
    }
}
