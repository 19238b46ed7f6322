// Copies kept out of the build, moved unchanged from _ColorLegendAxisView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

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
            // The owner passed to the constructor is the legend view.
            return _owner;
        }

        /// <summary>
        /// Starts from an empty style and applies text style options in turn: config-wide, plot
        /// area, config legend, plot area legend, and last this legend view's own option. Each
        /// later source is applied after the earlier ones.
        /// </summary>
        protected IStyle _getTextStyle()
        {
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

            //layout -> legend: global -> plotarea -> lgend -> option.legend
            var globalLegendOption = _getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;

            _OptionUtility._applyTextStyleOption(style, _getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().textStyle);

            _OptionUtility._applyTextStyleOption(style, _getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption.textStyle);

            // Only the two legend-level sources are null-checked; the config and plot area text
            // styles and the legend view's option go to _applyTextStyleOption as they are.
            if (globalLegendOption != null)
            {
                if (globalLegendOption.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, globalLegendOption.textStyle);
                }
            }

            var legendOption = _getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if (legendOption != null)
            {
                if (legendOption.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, legendOption.textStyle);
                }
            }

            _OptionUtility._applyTextStyleOption(style, _getLegendView()._option.textStyle);

            return style;
        }

        protected IColor _getColor()
        {
            // Uses the legend's icon color when it has one; otherwise falls back to the default
            // style color.
            if (_getLegendView()._iconColor() != null)
            {
                var color = _getLegendView()._iconColor();
                if (color != null)
                {
                    return color;
                }
            }

            return _CssColor._defaultStyleColor();
        }
    }
}
