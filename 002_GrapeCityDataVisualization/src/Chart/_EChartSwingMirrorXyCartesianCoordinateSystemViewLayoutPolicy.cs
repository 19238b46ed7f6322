/*
 * Lays out a mirrored XY cartesian system in which the horizontal axis gets a narrow band at one
 * edge and the vertical axis is placed just beyond that band. _layoutCoordinateSystemView first
 * measures the first vertical axis and stores its width. The base layout then calls the overridden
 * range and vertical-axis steps, which both read that stored width.
 */
using System;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy : _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy
    {
        /// <summary>
        /// Width of the first vertical axis. It is set before each layout and is zero when there is
        /// no line-type vertical axis.
        /// </summary>
        private double verticalAxesWidth;

        public _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy(ICoordinateSystemLayoutOption layoutOption) : base(layoutOption)
        {
            this.verticalAxesWidth = 0;
        }

        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // This must run before the base layout, because the range and vertical-axis overrides
            // called from it read verticalAxesWidth.
            this.verticalAxesWidth = this._getVerticalAxesWidth(render, rectangle, coordinateSystemView);

            return base._layoutCoordinateSystemView(coordinateSystemView, render, context, rectangle);
        }

        protected override void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotLogicRect, Boolean scaleDirty)
        {
            // The band is 2/18 of the width left after the vertical axis. For example, with a
            // width of 1000 and an axis width of 100, 900 × 2 / 18 gives a band of 100.
            Double verticalAxesW = plotLogicRect.width - this.verticalAxesWidth;
            // A forward axis takes the band at the right edge and a reversed axis takes it at the
            // left edge.
            if (horizontalAxisView._getIsForwardDirection() == true)
            {
                // When the scale is dirty the range goes through _setRange, and otherwise through
                // _internalSetRange, with the same values.
                if (scaleDirty == true)
                {
                    horizontalAxisView._scaleModel._setRange(new List<Double>() {
                        plotLogicRect.right - verticalAxesW * 2.0 / 18,
                        plotLogicRect.right
                    });
                }
                else
                {
                    horizontalAxisView._scaleModel._internalSetRange(new List<Double>() {
                        plotLogicRect.right - verticalAxesW * 2.0 / 18,
                        plotLogicRect.right
                    });
                }
            }
            else
            {
                if (scaleDirty == true)
                {
                    horizontalAxisView._scaleModel._setRange(new List<Double>() {
                        plotLogicRect.left,
                        plotLogicRect.left + verticalAxesW * 2.0 / 18
                    });
                }
                else
                {
                    horizontalAxisView._scaleModel._internalSetRange(new List<Double>() {
                        plotLogicRect.left,
                        plotLogicRect.left + verticalAxesW * 2.0 / 18
                    });
                }
            }
        }

        protected override void _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView horizontalBaseAxisView)
        {
            // The same 2/18 offset is taken here, but from plotRect.width, so the vertical axis
            // starts at the end of a band the size of the one on the left side.
            Double verticalAxesW = plotRect.width - this.verticalAxesWidth;
            var verticalAxisRect = DrawingFactory.buildRectangle(plotRect.left + verticalAxesW * 2.0 / 18, plotLogicRect.top, plotLogicRect.height, this.verticalAxesWidth);
            axisView._layout(render, verticalAxisRect, context);

            // The stored content rectangle spans the full plotRect width from plotLogicRect.left,
            // not just the area beside the axes.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotRect.width, plotLogicRect.height);
        }

        private Double _getVerticalAxesWidth(IRender render, IRectangle rectangle, IXyCartesianCoordinateSystemView coordinateSystemView)
        {
            var verticalAxesViews = coordinateSystemView._getVerticalAxisViews();
            // With no vertical axes, the width is zero and the horizontal band uses the whole
            // width.
            if (verticalAxesViews.Count == 0)
                return 0;

            var verticalAxisView = verticalAxesViews.get(0);
            // Only a line axis can be measured, so any other axis kind counts as zero width.
            if (!(verticalAxisView is ILineAxisView))
                return 0.0;

            ILineAxisView temp_line_axis_view;
            temp_line_axis_view = verticalAxisView as ILineAxisView;

            var width = _getVerticanAxisViewWidth(temp_line_axis_view, rectangle.size, render);
            // When the axis has an other side, the second measured width is used, and otherwise
            // the first.
            if (temp_line_axis_view._hasOtherSide())
                return width.get(1);
            return width.get(0);
        }
    }
}
