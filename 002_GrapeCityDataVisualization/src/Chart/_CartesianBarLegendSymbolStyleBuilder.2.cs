/*
 * Builds the style for a bar legend symbol by layering options in a fixed order: base style,
 * symbol color, the plot area's config style, the symbol's data point style, then selection
 * styles, alternate styles and finally the filtered-out style. Later layers overwrite earlier
 * ones, so that order decides precedence. Related point styles are merged into the selection
 * options before those are applied. One shared instance is handed out through a lazily created,
 * synchronized accessor.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianBarLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder
    {
        private static ILegendSymbolStyleBuilder _builder;

        /// <summary>
        /// Synchronized makes the null check and creation run under a lock, so concurrent first
        /// calls still share one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _cartesianBarLegendSymbolStyleBuilder()
        {
            if(_builder == null) _builder = new _CartesianBarLegendSymbolStyleBuilder();
            return _builder;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            IStyle style;
            IColor barColor;
            IDataPointStyleOption dataPointStyleOption, relatedPointViewsStyle;
            ISelectionStyleOption selectedStyle, relatedSelectedViewsStyle;
            ISelectionStyleOption unselectedStyle, relatedViewsUnselectedStyle;
            bool hasSelection;
            ILegendItemView legendItemView;

            // Starts from a style with every value unset so only the layers below contribute.
            style = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));
            barColor = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            // Fill and stroke both take the bar color; with no color they stay unset until later
            // layers supply them.
            if(barColor != null)
            {
                style.fill = barColor;
                style.stroke = barColor;
            }
            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);
            dataPointStyleOption = legendSymbolView._getDataPointStyleOption();
            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
            selectedStyle = legendSymbolView._getSelectedStyle();
            unselectedStyle = legendSymbolView._getUnselectedStyle();
            relatedPointViewsStyle = this._getRelatedPointViewsStyle(legendSymbolView);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedPointViewsStyle);
            relatedSelectedViewsStyle = this._getRelatedPointViewsSelectedStyle(legendSymbolView);
            // Related selected and unselected styles are merged into the symbol's own options
            // here, before either is applied below.
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedSelectedViewsStyle);
            relatedViewsUnselectedStyle = this._getRelatedPointViewsUnselectedStyle(legendSymbolView);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, relatedViewsUnselectedStyle);
            hasSelection = legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection();
            // Selection styling applies only while the plot area has a selection: selected items
            // get the selected style, and unselected items get the unselected style only if they
            // have at least one related view.
            if(hasSelection)
            {
                if(legendSymbolView._legendItemView()._isSelected()) _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                else if(legendSymbolView._legendItemView()._getRelatedViewCount() > 0) _OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
            }
            // Alternate styling from related points is applied only when the plot config defines
            // no altStyle and at least one related point is an alternate bar.
            if((legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition()._plotConfigOption.altStyle == null) && this._isAlternates(legendSymbolView))
            {
                _OptionUtility._applyDataPointAltlStyleOption(style, relatedPointViewsStyle);
                if(hasSelection)
                {
                    if(legendSymbolView._legendItemView()._isSelected()) _OptionUtility._applyDataPointAltlStyleOption(style, relatedSelectedViewsStyle);
                    else if(legendSymbolView._legendItemView()._getRelatedViewCount() > 0) _OptionUtility._applyDataPointAltlStyleOption(style, relatedViewsUnselectedStyle);
                }
            }
            legendItemView = legendSymbolView._legendItemView();
            // Applied last so the filtered-out look overrides every earlier layer.
            if(legendItemView._data._filtered) _StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
            return style;
        }

        private bool _isAlternates(ILegendSymbolView legendSymbolView)
        {
            ILegendItemDataModel legendItemDataModel = legendSymbolView._legendItemView()._data;
            if(legendItemDataModel is IDataPointLegendItemDataModel)
            {
                var pointViews = ((IDataPointLegendItemDataModel)legendItemDataModel)._getRelatedPointViews();
                // True if any related point is a bar point reporting itself as alternate; other
                // point types count as false.
                return pointViews.some(pointView => pointView is IBarCartesianPointView ? ((IBarCartesianPointView)pointView)._isAlternate() : false);
            }
            return false;
        }

        /// <summary>
        /// Compares two data point style options by their effective look. isAltCompare decides
        /// whether currentOption's altStyle is used and isAltCurrent decides whether
        /// compareOption's is.
        /// </summary>
        private bool _compareDataPoint(IDataPointStyleOption currentOption, IDataPointStyleOption compareOption, bool isAltCompare, bool isAltCurrent)
        {
            // Same reference with no alternate styles involved is equal at once without field
            // comparison.
            if(currentOption == compareOption && !isAltCompare && !isAltCurrent) return true;
            IStyleOption currentAltStyle = isAltCompare ? currentOption.altStyle : null;
            IStyleOption compareAltStyle = isAltCurrent ? compareOption.altStyle : null;

            // Null-conditional access lets a null option count as having no quadrangle style.
            IQuadrangleStyleOption currentQuad = currentOption?.quadrangleStyle;
            IQuadrangleStyleOption compareQuad = compareOption?.quadrangleStyle;

            // Without quadrangle styles on either side, only the alternate styles and the base
            // options need comparing.
            if(currentQuad == null && compareQuad == null)
            {
                return _StyleOptionExtension._isStyleOptionWithBaseStyleEquals(
                    currentAltStyle, compareAltStyle, currentOption, compareOption);
            }

            IStyleOption currentBaseStyle = currentOption;
            if(currentAltStyle != null || currentQuad != null)
            {
                // Cloned so that merging the alternate and quadrangle styles never changes the
                // caller's option; merge order is alternate first, then quadrangle.
                currentBaseStyle = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(currentOption);
                if(currentAltStyle != null)
                {
                    _StyleOptionExtension._mergeStyleOption(currentBaseStyle, currentAltStyle);
                }
                if(currentQuad != null)
                {
                    _StyleOptionExtension._mergeStyleOption(currentBaseStyle, currentQuad);
                }
            }

            IStyleOption compareBaseStyle = compareOption;
            if(compareAltStyle != null || compareQuad != null)
            {
                compareBaseStyle = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(compareOption);
                if(compareAltStyle != null)
                {
                    _StyleOptionExtension._mergeStyleOption(compareBaseStyle, compareAltStyle);
                }
                if(compareQuad != null)
                {
                    _StyleOptionExtension._mergeStyleOption(compareBaseStyle, compareQuad);
                }
            }

            IStyleOption currentLeft = currentQuad?.leftBorder;
            IStyleOption compareLeft = compareQuad?.leftBorder;
            IStyleOption currentRight = currentQuad?.rightBorder;
            IStyleOption compareRight = compareQuad?.rightBorder;
            IStyleOption currentTop = currentQuad?.topBorder;
            IStyleOption compareTop = compareQuad?.topBorder;
            IStyleOption currentBottom = currentQuad?.bottomBorder;
            IStyleOption compareBottom = compareQuad?.bottomBorder;

            // Each border is compared against its own side's merged base, so a missing border is
            // compared against the base it would inherit; any differing side returns false before
            // the bases themselves are compared.
            if(!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(currentLeft, compareLeft, currentBaseStyle, compareBaseStyle)) return false;
            if(!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(currentRight, compareRight, currentBaseStyle, compareBaseStyle)) return false;
            if(!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(currentTop, compareTop, currentBaseStyle, compareBaseStyle)) return false;
            if(!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(currentBottom, compareBottom, currentBaseStyle, compareBaseStyle)) return false;

            return _StyleOptionExtension._isStyleOptionEquals(currentBaseStyle, compareBaseStyle);
        }
    }
}
