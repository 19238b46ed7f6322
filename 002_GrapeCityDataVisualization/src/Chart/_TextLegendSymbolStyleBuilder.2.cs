/*
 * Builds the styles for legend symbols drawn as text. _buildLegendSymbolStyle layers several
 * sources onto one style. It starts with the symbol color and the chart-wide style. It then
 * applies the data point option for a marker, or text color and opacity for text. Selection
 * overrides follow, then marker-specific options, and finally the filtered-out style.
 * _buildLegendSymbolTextStyle sets textFill from the symbol color, using the first color stop for
 * gradients, and layers text style options with the same selection and filter rules. Selected and
 * unselected text styles are each built fresh from the chart config and then the plot config. The
 * style comparer depends on whether the symbol is shown.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder, ITextLegendSymbolStyleBuilder
    {
        /// <summary>
        /// Lazily created shared instance returned by the factory below.
        /// </summary>
        private static ITextLegendSymbolStyleBuilder _textLegendSymbolStyleBuilder_textLegendSymbolStyleBuilderValue = null;

        /// <summary>
        /// Synchronized locks the method, so concurrent first calls still create only one builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ITextLegendSymbolStyleBuilder _textLegendSymbolStyleBuilder()
        {
            if (_textLegendSymbolStyleBuilder_textLegendSymbolStyleBuilderValue == null)
            {
                _textLegendSymbolStyleBuilder_textLegendSymbolStyleBuilderValue = new _TextLegendSymbolStyleBuilder();
            }
            return _textLegendSymbolStyleBuilder_textLegendSymbolStyleBuilderValue;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            // style is still null when checked, so every call builds a new style whose numeric
            // arguments are null.
            IStyle style = null;

            var color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);

            if (style == null)
            {
                double? zero = null;
                style = _StyleUtility._buildStyle(zero, null, zero, null, zero, null, null);
            }

            // With no color, fill and stroke stay unset until a later option sets them.
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }

            var plotDefinition = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition();

            // The chart-wide style option is applied after the symbol color, so it can replace
            // that color.
            _OptionUtility._applyStyleOption(style, plotDefinition._getDvConfigOption().style);

            IDataPointStyleOption dataPointStyleOption = legendSymbolView._getDataPointStyleOption();

            ISelectionStyleOption selectedStyle = legendSymbolView._getSelectedStyle();

            ITextStyleOption selectedTextStyle = this._getSelectedTextStyle(legendSymbolView);

            ISelectionStyleOption unselectedStyle = legendSymbolView._getUnselectedStyle();

            ITextStyleOption unselectedTextStyle = this._getUnselectedTextStyle(legendSymbolView);

            IDataPointStyleOption relatedPointViewsStyle = _getRelatedPointViewsStyle(legendSymbolView);

            ISelectionStyleOption relatedPointViewsSelectedStyle = _getRelatedPointViewsSelectedStyle(legendSymbolView);

            ISelectionStyleOption relatedPointViewsUnselectedStyle = _getRelatedPointViewsUnselectedStyle(legendSymbolView);

            // The related point view options are merged into the symbol's option objects before
            // any of them are applied below, so each later apply sees the combined values.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, relatedPointViewsStyle);

            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyle, relatedPointViewsSelectedStyle);

            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyle, relatedPointViewsUnselectedStyle);

            // isSymbol picks the source: the data point option for a marker, or the text style
            // chain for text.
            if (isSymbol)
            {
                _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
            }
            else
            {
                // Text options are applied in order: chart config, plot config, then related point
                // views. Each one sets color and opacity only when present, so the last non-null
                // value wins.
                this._applyTextStyleOption(style, plotDefinition._getDvConfigOption().textStyle);

                this._applyTextStyleOption(style, plotDefinition._plotConfigOption.textStyle);

                this._applyTextStyleOption(style, _LegendUtility._getRelatedPointViewsTextStyle(legendSymbolView));
            }

            // Selection styling applies only while something in the plot area is selected. The
            // selected item gets the selected style. Other items get the unselected style only if
            // they have related models, and items with none keep their current look.
            if (context.hasSelectionInPlotArea)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    if (isSymbol)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                    }
                    else
                    {
                        // Text color replaces both fill and stroke as a CSS color, and text
                        // opacity sets both opacities; a missing value leaves the current one.
                        string color2 = selectedTextStyle.color;

                        double? opacity = selectedTextStyle.opacity;

                        if (color2 != null)
                        {
                            style.fill = new _CssColor(color2);
                            style.stroke = new _CssColor(color2);
                        }

                        if (opacity.HasValue)
                        {
                            style.fillOpacity = opacity;
                            style.strokeOpacity = opacity;
                        }
                    }
                }
                else if (legendSymbolView._legendItemView().relatedModels().Count > 0)
                {
                    if (isSymbol)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
                    }
                    else
                    {
                        string color2 = unselectedTextStyle.color;

                        double? opacity = unselectedTextStyle.opacity;

                        if (color2 != null)
                        {
                            style.fill = new _CssColor(color2);
                            style.stroke = new _CssColor(color2);
                        }

                        if (opacity.HasValue)
                        {
                            style.fillOpacity = opacity;
                            style.strokeOpacity = opacity;
                        }
                    }
                }
            }


            // Marker symbol options are applied after the selection pass, with the base option
            // first and then the selected or unselected one under the same conditions, so
            // selection wins for these properties.
            if (isSymbol)
            {

                _OptionUtility._applyDataPointSymbolStyleOption(style, dataPointStyleOption);

                if (context.hasSelectionInPlotArea)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, selectedStyle);
                    }
                    else if (legendSymbolView._legendItemView().relatedModels().Count > 0)
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, unselectedStyle);
                    }
                }
            }

            var itemView = legendSymbolView._legendItemView();

            // The filtered-out style is applied last, so for a filtered item it overrides
            // everything above.
            if (itemView._data._filtered)
            {
                _StyleUtility._applyStyle(style, itemView._filteredOutSymbolStyle);
            }

            return style;
        }

        /// <summary>
        /// A null option does nothing. A present color sets fill and stroke, and a present opacity
        /// sets both fill and stroke opacity.
        /// </summary>
        private void _applyTextStyleOption(IStyle addedStyle, ITextStyleOption addedTextStyle)
        {
            if (addedTextStyle == null)
            {
                return;
            }

            if (addedTextStyle.color != null)
            {
                addedStyle.fill = new _CssColor(addedTextStyle.color);
                addedStyle.stroke = new _CssColor(addedTextStyle.color);
            }

            if (addedTextStyle.opacity.HasValue == true)
            {
                addedStyle.fillOpacity = addedTextStyle.opacity;
                addedStyle.strokeOpacity = addedTextStyle.opacity;
            }
        }

        /// <summary>
        /// Builds the style for the legend label text; unlike _buildLegendSymbolStyle it sets
        /// textFill and applies text style options through _OptionUtility.
        /// </summary>
        public IStyle _buildLegendSymbolTextStyle(ILegendSymbolView legendSymbolView, IRenderContext context)
        {
            IStyle style = null;

            var color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);

            if (style == null)
            {
                double? zero = null;
                style = _StyleUtility._buildStyle(zero, null, zero, null, zero, null, null);
            }

            // textFill takes a color string. For a gradient the first color stop is used; for
            // example, stops of red then blue give red. A gradient with no stops leaves textFill
            // unset.
            if (color != null)
            {
                if(color is _CssColor)
                {
                    style.textFill = ((color as _CssColor).color);
                }
                else if(color is _LinearGradientColor)
                {
                    if((color as _LinearGradientColor).colorStops.Count > 0)
                    {
                        style.textFill = ((color as _LinearGradientColor).colorStops[0].color);
                    }
                }
                else if (color is _RadialGradientColor)
                {
                    if ((color as _RadialGradientColor).colorStops.Count > 0)
                    {
                        style.textFill = ((color as _RadialGradientColor).colorStops[0].color);
                    }
                }
            }

            // The chart-wide style is found through the legend's plot area view here, and through
            // the legend view's definition in _buildLegendSymbolStyle.
            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            IDataPointStyleOption dataPointStyleOption = legendSymbolView._getDataPointStyleOption();

            ISelectionStyleOption selectedStyle = legendSymbolView._getSelectedStyle();

            ITextStyleOption selectedTextStyle = this._getSelectedTextStyle(legendSymbolView);

            ISelectionStyleOption unselectedStyle = legendSymbolView._getUnselectedStyle();

            ITextStyleOption unselectedTextStyle = this._getUnselectedTextStyle(legendSymbolView);

            ITextStyleOption textStyle = legendSymbolView._getTextStyle();

            ITextStyleOption relatedPointViewsTextStyle = _LegendUtility._getRelatedPointViewsTextStyle(legendSymbolView);

            // The order is data point option, the symbol's own text style, then related point
            // views' text style, so later values override earlier ones.
            _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);

            _OptionUtility._applyTextStyleOption(style, textStyle);

            _OptionUtility._applyTextStyleOption(style, relatedPointViewsTextStyle);

            // Selection uses the same rule as above: selected items get the selected options, and
            // unselected items get the unselected options only when they have related models.
            if (context.hasSelectionInPlotArea)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, selectedStyle);
                    _OptionUtility._applyTextStyleOption(style, selectedTextStyle);
                }
                else if (legendSymbolView._legendItemView().relatedModels().Count > 0)
                {
                    _OptionUtility._applyDataPointStyleOption(style, unselectedStyle);
                    _OptionUtility._applyTextStyleOption(style, unselectedTextStyle);
                }
            }


            var itemView = legendSymbolView._legendItemView();

            // Filtered items get the filtered-out style last, overriding the text colors set
            // above.
            if (itemView._data._filtered)
            {
                _StyleUtility._applyStyle(style, itemView._filteredOutSymbolStyle);
            }

            return style;
        }
        /// <summary>
        /// Starts from an empty text style and merges in the chart config's selected text style,
        /// then the plot config's. A fresh object is built on each call, so nothing is shared
        /// between calls.
        /// </summary>
        private ITextStyleOption _getSelectedTextStyle(ILegendSymbolView legendSymbolView)
        {
            var plotDefinition = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition();

            _TextStyleOption textStyle = new _TextStyleOption(null, null);

            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._getDvConfigOption().selectedTextStyle);

            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._plotConfigOption.selectedTextStyle);

            return textStyle;
        }

        /// <summary>
        /// Works the same way as _getSelectedTextStyle, but uses the unselected text style from the
        /// chart config and then the plot config.
        /// </summary>
        private ITextStyleOption _getUnselectedTextStyle(ILegendSymbolView legendSymbolView)
        {
            var plotDefinition = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition();

            _TextStyleOption textStyle = new _TextStyleOption(null, null);

            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._getDvConfigOption().unselectedTextStyle);

            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._plotConfigOption.unselectedTextStyle);

            return textStyle;
        }

        /// <summary>
        /// With the symbol shown, the comparer that also takes symbol properties into account is
        /// used; otherwise the default comparer is used.
        /// </summary>
        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
            if (legendSymbolView._showSymbol())
            {
                return _DefaultLegendSymbolPointViewWithSymbolStyleComparer._defaultLegendSymbolPointWithSymbolStyleComparer;
            }
            else
            {
                return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer;
            }
        }
    }
}
