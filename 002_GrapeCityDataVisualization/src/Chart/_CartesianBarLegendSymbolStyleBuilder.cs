/*
 * Builds the style used to draw a legend symbol for a cartesian bar plot, from a shared instance
 * reached through a synchronized accessor. The style starts from the symbol's color and the global
 * config style. The item's data point and selection options, merged with those of its related
 * point views, are applied next, followed by the selection override. When the plot defines no
 * `altStyle` and some related bar point is marked alternate, the alternate parts of the related
 * point views' options are layered on. The filtered-out style goes last.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianBarLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder
    {
        /// <summary>
        /// Single shared instance, typed as the builder interface and created lazily by the
        /// accessor below.
        /// </summary>
        private static ILegendSymbolStyleBuilder _instance;

        /// <summary>
        /// `Synchronized` locks on the type for static methods, so only one instance is ever
        /// created even under concurrent first calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _cartesianBarLegendSymbolStyleBuilder()
        {
            if (_instance == null)
            {
                _instance = new _CartesianBarLegendSymbolStyleBuilder();
            }
            return _instance;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            IStyle fill = null;
            IColor color = null;

            double? none = null;

            // Starts from an empty style. A color from the color builder, when present, sets both
            // fill and stroke, and the global config style is applied over it.
            fill = _StyleUtility._buildStyle(none, null, none, null, none, null, null); color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            if (color != null)
            {
                fill.fill = color;
                fill.stroke = color;
            }
            _OptionUtility._applyStyleOption(fill, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            var dataPointStyle = legendSymbolView._getDataPointStyleOption();
            var selectedStyle = legendSymbolView._getSelectedStyle();
            var unselectedStyle = legendSymbolView._getUnselectedStyle();

            // Unlike the area builder, bars always use the related point views; `isSymbol` does
            // not change the result of this method.
            var dataPointStyle1 = _getRelatedPointViewsStyle(legendSymbolView);
            var selectedStyle1 = _getRelatedPointViewsSelectedStyle(legendSymbolView);
            var unselectedStyle1 = _getRelatedPointViewsUnselectedStyle(legendSymbolView);

            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyle, dataPointStyle1);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, selectedStyle1);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, unselectedStyle1);
            _OptionUtility._applyDataPointStyleOption(fill, dataPointStyle);

            // Under an active selection, the selected item gets the selected style. An unselected
            // item gets the unselected style only when it has related views.
            var hasSelection = legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection();

            if (hasSelection)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(fill, selectedStyle);
                }
                else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                {
                    _OptionUtility._applyDataPointStyleOption(fill, unselectedStyle);
                }
            }

            // When the plot defines an `altStyle`, nothing alternate is applied here at all; the
            // per-point alternate parts are used only when it is null.
            if (legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition()._plotConfigOption.altStyle == null)
            {
                if (_isConstructor(legendSymbolView))
                {
                    // The alternate layers come from the related point views' own options
                    // (`dataPointStyle1` and the two selection ones), not from the merged item
                    // options applied above.
                    _OptionUtility._applyDataPointAltlStyleOption(fill, dataPointStyle1);

                    if (hasSelection)
                    {
                        if (legendSymbolView._legendItemView()._isSelected())
                        {
                            _OptionUtility._applyDataPointAltlStyleOption(fill, selectedStyle1);
                        }
                        else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                        {
                            _OptionUtility._applyDataPointAltlStyleOption(fill, unselectedStyle1);
                        }
                    }
                }
            }

            var legendItemView = legendSymbolView._legendItemView();
            // Filtered-out styling is the last layer, so it sits on top of any alternate style.
            if (legendItemView._data._filtered)
            {
                _StyleUtility._applyStyle(fill, legendItemView._filteredOutSymbolStyle);
            }

            return fill;
        }

        /// <summary>
        /// Returns true when at least one related point view is a bar point flagged as alternate;
        /// other kinds of views count as not alternate. Legend data that is not an
        /// `IDataPointLegendItemDataModel`, or has no qualifying view, gives false.
        /// </summary>
        private bool _isConstructor(ILegendSymbolView legendSymbolView)
        {
            var data = legendSymbolView._legendItemView()._data;
            if (data is IDataPointLegendItemDataModel)
            {
                var pointViews = (data as IDataPointLegendItemDataModel)._getRelatedPointViews();
                return pointViews.some(pointView => pointView is IBarCartesianPointView ? (pointView as IBarCartesianPointView)._isAlternate() : false);
            }
            return false;
        }

        private bool _isDataPointStyleOptionEquals(IDataPointStyleOption first, IDataPointStyleOption second, bool useFirstAltStyle, bool useSecondAltStyle)
        {
            if (first == second && !useFirstAltStyle && !useSecondAltStyle)
            {
                return true;
            }

            var styleOption = (useFirstAltStyle ? first.altStyle : null);
            var altStyle = (useSecondAltStyle ? second.altStyle : null);

            var styleOption2 = first == null ? null : first.quadrangleStyle;
            var style = second == null ? null : second.quadrangleStyle;

            if (styleOption2 == null && style == null)
            {
                return _StyleOptionExtension._isStyleOptionWithBaseStyleEquals(styleOption, altStyle, first, second);
            }

            IStyleOption tempStyle1 = first; 
            if (styleOption != null || styleOption2 != null) tempStyle1 = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(first);
            if (styleOption != null) _StyleOptionExtension._mergeStyleOption(tempStyle1, styleOption);
            if (styleOption2 != null) _StyleOptionExtension._mergeStyleOption(tempStyle1, styleOption2);

            IStyleOption tempStyle2 = second;
            if (altStyle != null || style != null) tempStyle2 = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(second);
            if (altStyle != null) _StyleOptionExtension._mergeStyleOption(tempStyle2, altStyle);
            if (style != null) _StyleOptionExtension._mergeStyleOption(tempStyle2, style);

            var firstLeftBorder = (first?.quadrangleStyle == null) ? null : first.quadrangleStyle.leftBorder;
            var secondLeftBorder = (second == null || second.quadrangleStyle == null) ? null : second.quadrangleStyle.leftBorder;

            var firstRightBorder = (first == null || first.quadrangleStyle == null) ? null : first.quadrangleStyle.rightBorder;
            var secondRightBorder = (second == null || second.quadrangleStyle == null) ? null : second.quadrangleStyle.rightBorder;

            var firstTopBorder = (first == null || first.quadrangleStyle == null) ? null : first.quadrangleStyle.topBorder;
            var secondTopBorder = (second == null || second.quadrangleStyle == null) ? null : second.quadrangleStyle.topBorder;

            var firstBottomBorder = (first == null || first.quadrangleStyle == null) ? null : first.quadrangleStyle.bottomBorder;
            var secondBottomBorder = (second == null || second.quadrangleStyle == null) ? null : second.quadrangleStyle.bottomBorder;

            if (_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(firstLeftBorder, secondLeftBorder, tempStyle1, tempStyle2)
                && _StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(firstRightBorder, secondRightBorder, tempStyle1, tempStyle2)
                && _StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(firstTopBorder, secondTopBorder, tempStyle1, tempStyle2)
                && _StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(firstBottomBorder, secondBottomBorder, tempStyle1, tempStyle2))
            {
                return _StyleOptionExtension._isStyleOptionEquals(tempStyle1, tempStyle2);
            }
            return false;
        }
    }
}
