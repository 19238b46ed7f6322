/*
 * Lays out the treemap by giving the root point view the whole plot rectangle under the plot's
 * data-point and text styles, then runs the base layout.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapPlotView<TOwnerView>
    {
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var rootPointView = _rootPointView;
            // With no root point view nothing is laid out, and the base layout is skipped too.
            if (rootPointView != null)
            {
                render.beginTransform();

                _OptionUtility._applyDataPointStyleOption(render, _definition._plotConfigOption.style);
                _OptionUtility._applyTextStyleOption(render, _definition._plotConfigOption.textStyle);

                rootPointView._setLayoutRectangle(rectangle);
                rootPointView._layout(render, context);

                render.restoreTransform();

                base._layoutContent(render, rectangle, context);
            }
        }
    }
}
