/*
 * Builds the shared pieces for legend axis views that sit inside an owning legend view: access to
 * that owner, a text style assembled from layered chart options, and the icon color. Subclasses
 * call these while measuring and drawing, and every lookup goes through the owner's plot area
 * definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLegendAxisView : _RectangleLayoutView<ILegendView>
    {
        public _BaseLegendAxisView(ILegendView ownerView)
            : base(ownerView)
        {
        }

        public ILegendView _getLegendView()
        {
            return this._owner;
        }

        /// <summary>
        /// Starts from a style built with every argument null, then applies text style options in
        /// this order: the global config, the plot area, the global legend option, the plot area's
        /// legend, and finally the owning legend view's own option. Sources that are null at the
        /// legend level are skipped.
        /// </summary>
        protected IStyle _getTextStyle()
        {
            IStyle result = null;
            GrapeCity.DataVisualization.Options.IGlobalLegendOption legendOption = null;

            double? fontSize = null;
            result = _StyleUtility._buildStyle(fontSize, null, fontSize, null, fontSize, null, null);

            var plotAreaOption = _getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption();
            _OptionUtility._applyTextStyleOption(result, plotAreaOption.textStyle);

            legendOption = _getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;

            var plotAreaStyle = _getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption.textStyle;
            _OptionUtility._applyTextStyleOption(result, plotAreaStyle);

            if (legendOption != null)
            {
                if (legendOption.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(result, legendOption.textStyle);
                }
            }

            var legend = _getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if (legend != null)
            {
                if (legend.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(result, legend.textStyle);
                }
            }

            _OptionUtility._applyTextStyleOption(result, _getLegendView()._option.textStyle);
            return result;
        }

        /// <summary>
        /// Returns the legend view's icon color when it has one, otherwise the default CSS style
        /// color.
        /// </summary>
        protected IColor _getColor()
        {
            if (this._getLegendView()._iconColor() != null)
            {
                var style = this._getLegendView()._iconColor();
                if (style != null)
                {
                    return style;
                }
            }

            return _CssColor._defaultStyleColor();
        }
    }
}
