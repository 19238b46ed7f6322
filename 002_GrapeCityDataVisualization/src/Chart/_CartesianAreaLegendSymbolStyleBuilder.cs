/*
 * Builds the style used to draw a legend symbol for a cartesian area plot. The style is built in
 * layers: a color from the symbol's color builder, then the global config style, then the item's
 * data point options merged with those of its related point views (for symbols) or series views
 * (for area shapes), then selection overrides, then either symbol or quadrangle parts.
 * Filtered-out items get an extra style. Area shapes may then receive alternate styling when
 * `_isConstructor` finds that related points fall (previous above value). A single instance is
 * shared through a synchronized accessor. A companion comparer decides style equality for area
 * shapes by their quadrangle options.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianAreaLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder
    {
        /// <summary>
        /// Single shared instance, created lazily by the accessor below and then reused for every
        /// later call.
        /// </summary>
        private static _CartesianAreaLegendSymbolStyleBuilder _instance;

        /// <summary>
        /// `Synchronized` on a static method locks on the type, so concurrent first calls cannot
        /// create two instances; later calls just return the cached one.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _CartesianAreaLegendSymbolStyleBuilder _cartesianAreaLegendSymbolStyleBuilder()
        {
            if (_instance == null)
            {
                _instance = new _CartesianAreaLegendSymbolStyleBuilder();
            }
            return _instance;
        }

        /// <summary>
        /// Only legend data of type `_BaseDataPointLegendItemDataModel` can qualify; any other
        /// model returns false straight away.
        /// </summary>
        private bool _isConstructor(ILegendSymbolView legendSymbolView)
        {
            var data = legendSymbolView._legendItemView()._data;

            if (!(data is _BaseDataPointLegendItemDataModel))
            {
                return false;
            }
            var pointViews = (data as _BaseDataPointLegendItemDataModel)._getRelatedPointViews();
            // With no related point views there is nothing to contradict the test, so the item
            // counts as matching.
            if (!(pointViews.Count > 0))
            {
                return true;
            }
            foreach (var pointView in pointViews)
            {
                if (pointView is ICartesianPointView)
                {
                    var cartesianPointView = (pointView as ICartesianPointView);
                    // Range point views and non-cartesian views are skipped, so a legend item
                    // whose views are all of those kinds still returns true.
                    if (!cartesianPointView._isRangePointView())
                    {
                        var displayValue = cartesianPointView._getDisplayValue();
                        // Null parts of the display value count as 0. With previous null and value
                        // 3, the check is 0 <= 3 and returns false. With previous 5 and value 3,
                        // the point passes and the loop moves on.
                        var previous = _Utility._toNonNullNumber(displayValue.previous, 0);
                        var value = _Utility._toNonNullNumber(displayValue.value, 0);
                        if (previous <= value)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            IStyle style = null;
            IColor color = null;

            double? none = null;

            // Starts from an empty style. When the color builder yields a color, it is used for
            // both fill and stroke, and the global config style is then applied over it.
            style = _StyleUtility._buildStyle(none, null, none, null, none, null, null); color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }
            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            var dataPointStyle = legendSymbolView._getDataPointStyleOption();
            var selectedStyle = legendSymbolView._getSelectedStyle();
            var unselectedStyle = legendSymbolView._getUnselectedStyle();

            var hasSelection = legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection();

            // Symbols take their options from the related point views and area shapes from the
            // related series views; the results are merged into the item's own options before
            // anything is applied.
            var style1 = isSymbol ? _getRelatedPointViewsStyle(legendSymbolView) : _getRelatedSeriesViewsStyle(legendSymbolView);
            var selectedStyle1 = isSymbol ? _getRelatedPointViewsSelectedStyle(legendSymbolView) : _getRelatedSeriesViewsSelectedStyle(legendSymbolView);
            var unselectedStyle1 = isSymbol ? _getRelatedPointViewsUnselectedStyle(legendSymbolView) : _getRelatedSeriesViewsUnselectedStyle(legendSymbolView);

            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyle, style1);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, selectedStyle1);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, unselectedStyle1);
            _OptionUtility._applyDataPointStyleOption(style, dataPointStyle);

            // Under an active selection, the selected item gets the selected style. An unselected
            // item gets the unselected style only when it has related views, so an item with none
            // keeps its normal look.
            if (hasSelection)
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

            if (isSymbol)
            {
                _OptionUtility._applyDataPointSymbolStyleOption(style, dataPointStyle);
                if (hasSelection)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, selectedStyle);
                    }
                    else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, unselectedStyle);
                    }
                }
            }
            else
            {
                // Without a symbol the legend draws an area shape, so the quadrangle part of each
                // option is applied on top, following the same selection rule as above.
                if (dataPointStyle != null)
                {
                    if (dataPointStyle.quadrangleStyle != null)
                    {
                        _OptionUtility._applyStyleOption(style, dataPointStyle.quadrangleStyle);
                    }
                }
                if (hasSelection)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        if (selectedStyle != null)
                        {
                            if (selectedStyle.quadrangleStyle != null)
                            {
                                _OptionUtility._applyStyleOption(style, selectedStyle.quadrangleStyle);
                            }
                        }
                    }
                    else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                    {
                        if (unselectedStyle != null)
                        {
                            if (unselectedStyle.quadrangleStyle != null)
                            {
                                _OptionUtility._applyStyleOption(style, unselectedStyle.quadrangleStyle);
                            }
                        }
                    }
                }
            }

            var legendItemView = legendSymbolView._legendItemView();
            // Filtered-out items get their filtered symbol style after every non-alternate layer.
            if (legendItemView._data._filtered)
            {
                _StyleUtility._applyStyle(style, legendItemView._filteredOutSymbolStyle);
            }

            // Symbols return here, so they never receive alternate styling.
            if (isSymbol)
            {
                return style;
            }

            // Alternate styling is applied only when `_isConstructor` holds, for example when
            // every related cartesian non-range point has previous greater than value.
            if (!this._isConstructor(legendSymbolView))
            {
                return style;
            }

            var altStyle = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition()._plotConfigOption.altStyle;
            // A plot-level `altStyle` wins outright. It is applied as a full data point style, and
            // the per-item alternate options, including the selection ones, are not used.
            if (altStyle != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, altStyle);
                return style;
            }

            // Otherwise the alternate part of the item's merged option is applied. The selected or
            // unselected alternate part follows only under an active selection, with the same
            // related-view rule as above.
            _OptionUtility._applyDataPointAltlStyleOption(style, dataPointStyle);
            if (!hasSelection)
            {
                return style;
            }

            if (legendSymbolView._legendItemView()._isSelected())
            {
                _OptionUtility._applyDataPointAltlStyleOption(style, selectedStyle);
                return style;
            }

            if (legendSymbolView._legendItemView()._getRelatedViewCount() <= 0)
            {
                return style;
            }
            _OptionUtility._applyDataPointAltlStyleOption(style, unselectedStyle);
            return style;
        }

        /// <summary>
        /// The area comparer is used when the legend shows no symbol; with a symbol, the default
        /// symbol-aware comparer is chosen instead.
        /// </summary>
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
            if (legendSymbolView._showSymbol())
            {
                return _DefaultLegendSymbolPointViewWithSymbolStyleComparer._defaultLegendSymbolPointWithSymbolStyleComparer;
            }
            else
            {
                return _CartesianAreaLegendSymbolPointViewStyleComparer._cartesianAreaLegendSymbolPointViewStyleComparer;
            }
        }
    }

    /// <summary>
    /// Decides whether two data point options look the same as an area legend shape. When either
    /// side has a quadrangle style, the quadrangle comparer decides; otherwise the default point
    /// comparer does.
    /// </summary>
    internal class _CartesianAreaLegendSymbolPointViewStyleComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _CartesianAreaLegendSymbolPointViewStyleComparer _cartesianAreaLegendSymbolPointViewStyleComparer = new _CartesianAreaLegendSymbolPointViewStyleComparer();

        public bool _equalsWith(IDataPointStyleOption first, IDataPointStyleOption second)
        {
            // Casting to object forces a reference comparison, so the same instance, or two nulls,
            // are equal without further checks.
            if ((object)first == (object)second)
            {
                return true;
            }

            var firstQuadrangleStyle = first == null ? null : first.quadrangleStyle;
            var secondQuadrangleStyle = second == null ? null : second.quadrangleStyle;

            if (firstQuadrangleStyle == null && secondQuadrangleStyle == null)
            {
                return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer._equalsWith(first, second);
            }
            return _QuadrangleDataPointStyleOptionEqualityComparer._quadrangleDataPointStyleOptionEqualityComparer._equalsWith(first, second);
        }
    }
}
