/*
 * Computes the styles for legend entries that show text, either as the symbol itself or as the
 * label. _buildLegendSymbolStyle starts from the symbol color and the chart's style option. It
 * merges the related point views' styles into the entry's own point options, then layers either
 * data-point options (symbol) or text colors and opacities (text). _buildLegendSymbolTextStyle
 * layers data-point, text and related-view text options. Both methods then apply the selected or
 * unselected overrides when the plot has a selection, and the filtered-out style last. One shared
 * builder instance is created lazily.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextLegendSymbolStyleBuilder : _BaseLegendSymbolStyleBuilder, ILegendSymbolStyleBuilder, ITextLegendSymbolStyleBuilder
    {
        private static ITextLegendSymbolStyleBuilder _instance;

        /// <summary>
        /// Synchronized so concurrent first calls cannot create two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ITextLegendSymbolStyleBuilder _textLegendSymbolStyleBuilder()
        {
            if (_instance == null)
            {
                _instance = new _TextLegendSymbolStyleBuilder();
            }

            return _instance;
        }

        public override IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol)
        {
            var style = default(IStyle);
            var symbolColor = default(IColor);
            var dataPointStyle = default(IDataPointStyleOption);
            var pointSelectedStyle = default(ISelectionStyleOption);
            var pointUnselectedStyle = default(ISelectionStyleOption);
            var textSelectedStyle = default(ITextStyleOption);
            var textUnselectedStyle = default(ITextStyleOption);
            var relatedPointViewDataPointStyle = default(IDataPointStyleOption);
            var relatedPointViewPointSelectedStyle = default(ISelectionStyleOption);
            var relatedPointViewPointUnselectedStyle = default(ISelectionStyleOption);
            // The plot definition supplies both the chart-wide options and this plot's options
            // read below.
            var plotDefinition = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition();

            // Starts from an empty style so only values set by the later steps end up in it.
            style = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));
            // The symbol color seeds both fill and stroke; a null color leaves them unset for the
            // options to fill.
            symbolColor = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            if (symbolColor != null)
            {
                style.fill = symbolColor;
                style.stroke = symbolColor;
            }

            _OptionUtility._applyStyleOption(style, plotDefinition._getDvConfigOption().style);

            dataPointStyle = legendSymbolView._getDataPointStyleOption();

            pointUnselectedStyle = legendSymbolView._getUnselectedStyle();

            pointSelectedStyle = legendSymbolView._getSelectedStyle();
            textSelectedStyle = _BuildLegendSymbolSelectedStyle(legendSymbolView);
            textUnselectedStyle = _BuildLegendSymbolUnselectedStyle(legendSymbolView);

            relatedPointViewDataPointStyle = _getRelatedPointViewsStyle(legendSymbolView);

            relatedPointViewPointSelectedStyle = _getRelatedPointViewsSelectedStyle(legendSymbolView);

            relatedPointViewPointUnselectedStyle = _getRelatedPointViewsUnselectedStyle(legendSymbolView);
            // These merges write into the option objects returned by the view, so the related
            // point views' styles reach the entry's own point and selection options.
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyle, relatedPointViewDataPointStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(pointSelectedStyle, relatedPointViewPointSelectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(pointUnselectedStyle, relatedPointViewPointUnselectedStyle);
            // A symbol takes the full data-point options. Text takes only color and opacity, from
            // the chart-wide text style, then the plot text style, then the related point views'
            // text style; each later non-null value replaces the earlier one.
            if (isSymbol)
            {
                _OptionUtility._applyDataPointStyleOption(style, dataPointStyle);
            }
            else
            {
                _ApplyBarStyle(style, plotDefinition._getDvConfigOption().textStyle);
                _ApplyBarStyle(style, plotDefinition._plotConfigOption.textStyle);
                _ApplyBarStyle(style, _LegendUtility._getRelatedPointViewsTextStyle(legendSymbolView));
            }

            // Overrides apply only while something in the plot area is selected. Selected entries
            // take the selected style, and unselected entries take the unselected style only if
            // they have related views. Entries with no related views keep their normal look.
            var hasSelection = legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection();
            if (hasSelection)
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    if (isSymbol)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, pointSelectedStyle);
                    }
                    else
                    {
                        // Text selection sets fill and stroke together from one color, and both
                        // opacities from one value.
                        var color = textSelectedStyle.color;
                        var opacity = textSelectedStyle.opacity;
                        if (color != null)
                        {
                            style.fill = new _CssColor(color);
                            style.stroke = new _CssColor(color);
                        }

                        if (opacity != null)
                        {
                            style.fillOpacity = opacity;
                            style.strokeOpacity = opacity;
                        }
                    }
                }
                else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                {
                    if (isSymbol)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, pointUnselectedStyle);
                    }
                    else
                    {
                        var color = textUnselectedStyle.color;
                        var opacity = textUnselectedStyle.opacity;
                        if (color != null)
                        {
                            style.fill = new _CssColor(color);
                            style.stroke = new _CssColor(color);
                        }

                        if (opacity != null)
                        {
                            style.fillOpacity = opacity;
                            style.strokeOpacity = opacity;
                        }
                    }
                }
            }

            // Symbol-specific options are applied in a second pass after the general ones, in the
            // same base, then selected or unselected order.
            if (isSymbol)
            {
                _OptionUtility._applyDataPointSymbolStyleOption(style, dataPointStyle);
                if (hasSelection)
                {
                    if (legendSymbolView._legendItemView()._isSelected())
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, pointSelectedStyle);
                    }
                    else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                    {
                        _OptionUtility._applyDataPointSymbolStyleOption(style, pointUnselectedStyle);
                    }
                }
            }

            var _legendSymbolView = legendSymbolView._legendItemView();
            // Filtered-out entries get the filtered style last, so it overrides everything before
            // it.
            if (_legendSymbolView._data._filtered)
            {
                _StyleUtility._applyStyle(style, _legendSymbolView._filteredOutSymbolStyle);
            }

            return style;
        }

        /// <summary>
        /// Copies only non-null color and opacity onto both fill and stroke; a null text style
        /// changes nothing.
        /// </summary>
        private void _ApplyBarStyle(IStyle style, ITextStyleOption textStyle)
        {
            if (textStyle == null)
            {
                return;
            }

            if (textStyle.color != null)
            {
                style.fill = new _CssColor(textStyle.color);
                style.stroke = new _CssColor(textStyle.color);
            }

            if (textStyle.opacity != null)
            {
                style.fillOpacity = textStyle.opacity;
                style.strokeOpacity = textStyle.opacity;
            }
        }

        /// <summary>
        /// Builds the label style. The color goes to the text fill instead of fill and stroke. The
        /// chart-wide style comes through the plot area view's definition, and the text options are
        /// applied after the data-point options.
        /// </summary>
        public IStyle _buildLegendSymbolTextStyle(ILegendSymbolView legendSymbolView, IRenderContext context)
        {
            var style = default(IStyle);
            var color = default(IColor);
            var dataPointStyle = default(IDataPointStyleOption);
            var pointSelectedStyle = default(ISelectionStyleOption);
            var pointUnselectedStyle = default(ISelectionStyleOption);
            var textStyle = default(ITextStyleOption);
            var textSelectedStyle = default(ITextStyleOption);
            var textUnselectedStyle = default(ITextStyleOption);
            var relatedPointViewTextStyle = default(ITextStyleOption);

            style = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));
            color = legendSymbolView._colorBuilder._buildLegendSymbolColor(legendSymbolView);
            if (color != null)
            {
                _StyleUtility._applyTextFill(style, color);
            }

            _OptionUtility._applyStyleOption(style, legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().style);

            dataPointStyle = legendSymbolView._getDataPointStyleOption();

            pointUnselectedStyle = legendSymbolView._getUnselectedStyle();

            pointSelectedStyle = legendSymbolView._getSelectedStyle();
            textStyle = legendSymbolView._getTextStyle();
            textSelectedStyle = _BuildLegendSymbolSelectedStyle(legendSymbolView);
            textUnselectedStyle = _BuildLegendSymbolUnselectedStyle(legendSymbolView);
            relatedPointViewTextStyle = _LegendUtility._getRelatedPointViewsTextStyle(legendSymbolView);

            _OptionUtility._applyDataPointStyleOption(style, dataPointStyle);
            _OptionUtility._applyTextStyleOption(style, textStyle);
            _OptionUtility._applyTextStyleOption(style, relatedPointViewTextStyle);
            // Same selection rule as for the symbol: selected entries take the selected styles,
            // and unselected entries with related views take the unselected ones.
            if (legendSymbolView._legendItemView()._getLegendView()._getPlotAreaView()._hasSelection())
            {
                if (legendSymbolView._legendItemView()._isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, pointSelectedStyle);
                    _OptionUtility._applyTextStyleOption(style, textSelectedStyle);
                }
                else if (legendSymbolView._legendItemView()._getRelatedViewCount() > 0)
                {
                    _OptionUtility._applyDataPointStyleOption(style, pointUnselectedStyle);
                    _OptionUtility._applyTextStyleOption(style, textUnselectedStyle);
                }
            }

            var _legendSymbolView = legendSymbolView._legendItemView();
            if (_legendSymbolView._data._filtered)
            {
                _StyleUtility._applyStyle(style, _legendSymbolView._filteredOutSymbolStyle);
            }

            return style;
        }

        private ITextStyleOption _BuildLegendSymbolSelectedStyle(ILegendSymbolView legendSymbolView)
        {
            var plotDefinition = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition();
            // Merges the chart-wide selected text style, then the plot's, into a fresh option, so
            // the config objects themselves are not passed along.
            var textStyle = new _TextStyleOption(default(JsonElement?), default(bool?));
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._getDvConfigOption().selectedTextStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._plotConfigOption.selectedTextStyle);
            return textStyle;
        }

        private ITextStyleOption _BuildLegendSymbolUnselectedStyle(ILegendSymbolView legendSymbolView)
        {
            var plotDefinition = legendSymbolView._legendItemView()._getLegendView()._getDefinition()._getPlotDefinition();
            // Same layering as the selected style, using the unselectedTextStyle options.
            var textStyle = new _TextStyleOption(default(JsonElement?), default(bool?));
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._getDvConfigOption().unselectedTextStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotDefinition._plotConfigOption.unselectedTextStyle);
            return textStyle;
        }

        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
            // The comparer depends on whether symbols are shown, so symbol options are only
            // compared when a symbol is drawn.
            return legendSymbolView._showSymbol() ? _DefaultLegendSymbolPointViewWithSymbolStyleComparer._defaultLegendSymbolPointWithSymbolStyleComparer : _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer;
        }
    }
}
