/*
 * Builds the label's text style from the plot-level text option and then the point-level one, and
 * reruns layout in the label's current rectangle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        protected IStyle _createTextStyle()
        {
            var style = new _Style();

            var plotView = _owner._getPlotView();
            _OptionUtility._applyTextStyleOption(style, plotView._getPlotDefinition()._plotConfigOption.textStyle);
            // The point's text option is applied after the plot's, so its settings are layered on
            // top.
            _OptionUtility._applyTextStyleOption(style, _owner._getTextOption().textStyle);

            return style;
        }

        protected void _layoutContent(IRender render, IRenderContext context)
        {
        }

        public void _layoutLabel(IRender render, IRenderContext context)
        {
            // _rectangle must already be set by an earlier _layout or render, because _layout
            // clones it.
            _layout(render, context, _rectangle);
        }
    }
}
