/*
 * Lays out a mirrored XY Cartesian coordinate system whose vertical axis is placed inside the plot
 * area. Before base layout runs, the width of the first vertical axis is measured and kept in
 * _verticalAxisWidth. The horizontal range override then spans 96% of the plot width left after
 * subtracting that width, and the vertical axis override places the axis strip at that same 96%
 * mark. Both overrides read the shared field, so it must be refreshed first on every layout pass.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy : _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy
    {
        /// <summary>
        /// Width of the vertical axis strip, measured each layout pass by __getVerticalAxisWidth;
        /// it is 0 until then, or when there is no usable vertical axis.
        /// </summary>
        private double _verticalAxisWidth;

        public _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy(ICoordinateSystemLayoutOption layoutOption) : base(layoutOption)
        {
            this._verticalAxisWidth = 0;
        }

        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // Measured before delegating, so the overridden range and axis-layout hooks read this
            // pass's width rather than a stale one.
            this._verticalAxisWidth = this.__getVerticalAxisWidth(render, rectangle, coordinateSystemView);
            return base._layoutCoordinateSystemView(coordinateSystemView, render, context, rectangle);
        }

        protected override void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            // Only 96% of the plot width net of the axis strip is used for the scale. Example:
            // width 500 and axis width 50 give 450, so the range covers 432 pixels: forward is
            // [right - 432, right], reversed is [left, left + 432].
            var width = plotLogicRect.width - this._verticalAxisWidth;

            if (horizontalAxisView._getIsForwardDirection() == true)
            {
                // scaleDirty only chooses which setter receives the range; the values are
                // identical in both branches.
                if (scaleDirty)
                {
                    horizontalAxisView._scaleModel._setRange(new List<double>() { plotLogicRect.right - width * 0.96, plotLogicRect.right });
                }
                else
                {

                    horizontalAxisView._scaleModel._internalSetRange(new List<double>() { plotLogicRect.right - width * 0.96, plotLogicRect.right });
                }
            }
            else
            {
                // reversed scale
                if (scaleDirty)
                {
                    horizontalAxisView._scaleModel._setRange(new List<double>() { plotLogicRect.left, plotLogicRect.left + width * 0.96 });
                }
                else
                {
                    horizontalAxisView._scaleModel._internalSetRange(new List<double>() { plotLogicRect.left, plotLogicRect.left + width * 0.96 });
                }
            }
        }

        protected override void _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView horizontalBaseAxisView)
        {
            var axisViewRect = default(IRectangle);

            // The axis strip starts at 96% of the net width from the plot's left. For example,
            // left 0, width 500 and axis width 50 give an axis left of 432.
            var width = plotRect.width - this._verticalAxisWidth;

            // axis rect
            {
                {

                    // Height is passed before the axis width here, and
                    // _SwingVerticalLineAxisView._layoutContent swaps the two back, so this
                    // argument order must change in both places together.
                    axisViewRect = DrawingFactory.buildRectangle(plotRect.left + width * 0.96, plotLogicRect.top, plotLogicRect.height, this._verticalAxisWidth);

                    axisView._layout(render, axisViewRect, context);

                    context._lineCartesianCoordinateSystemContent = null;
                }
            }
            {
                // The vertical axis view reads this rectangle in _layoutContent and skips its
                // label layout while it is null.
                context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotRect.width, plotLogicRect.height);
            }
        }

        /// <summary>
        /// Only the first vertical axis is measured, and only if it is a line axis; otherwise the
        /// width is 0. The element taken from the suggested size depends on _hasOtherSide: index 1
        /// when it is true, index 0 when false.
        /// </summary>
        private double __getVerticalAxisWidth(IRender render, IRectangle position, IXyCartesianCoordinateSystemView c)
        {
            var verticalAxisViews = c._getVerticalAxisViews();
            if (verticalAxisViews.Count == 0)
            {
                return 0;
            }
            var verticalAxisView = verticalAxisViews[0];
            if ((verticalAxisView is ILineAxisView))
            {
                var axisView = verticalAxisView as ILineAxisView;
                if (axisView._hasOtherSide())
                {
                    var suggestedSize = this._getVerticanAxisViewWidth(axisView, position.size, render);
                    return suggestedSize[1];
                }
                else
                {
                    var suggestedSize = this._getVerticanAxisViewWidth(axisView, position.size, render);
                    return suggestedSize[0];
                }
            }
            return 0;
        }
    }
}
