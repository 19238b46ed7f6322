/*
 * Lays out and draws a reference band as a ring sector on a radial (polar) cartesian plot.
 * _layoutContent maps the band's start and end values, plus one axis's minimum and maximum,
 * through the axes' scale models into two angle values and two radius values, then stores a donut
 * shape centred on the plot's centre. _drawView renders that stored shape, so layout must run
 * before drawing. The option's axis and whether the axes are swapped decide which axis gives the
 * angles and which gives the radii.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceBandRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceBandOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceBandCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        /// <summary>
        /// Shape built by _layoutContent and rendered by _drawView; null until a layout produces a
        /// non-zero angular span.
        /// </summary>
        private IDonutGraphicsShape _donutGraphicsShape;

        public _ReferenceBandRadialCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        
        }

        /// <summary>
        /// Puts angles into leftX/rightX and radii into bottomY/topY, then orders them so the shape
        /// gets the inner and outer radius and the smaller start angle whatever the axis direction.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            double start = _owner._start();
            double end = _owner._end();
            // A band with an undefined start or end produces no shape at all.
            if (Double.IsNaN(start) || Double.IsNaN(end))
            {
                return;
            }
            // If any scale mapping below returns null, these stay 0, the angular span is 0 and no
            // shape is created.
            double leftX = 0;
            double rightX = 0;
            double bottomY = 0;
            double topY = 0;
            ICartesianGroupView cartesianGroupView = _overlayGroupView._getCartesianGroupView();
            TOption option = _getOption();
            IAxisView horizontalAxis = cartesianGroupView._horizontalAxisView();
            IAxisView verticalAxis = cartesianGroupView._verticalAxisView();
            if (option.axis == ReferenceBandSectionOptionAxis.X)
            {
                // Swapped: start and end mapped on the vertical axis give the angles, and the
                // horizontal axis's minimum and maximum give the radii, so the band covers its
                // full radial depth.
                if (_isSwapedAxes())
                {
                    double? startY = verticalAxis._scaleModel._value(start);
                    double? endY = verticalAxis._scaleModel._value(end);
                    double? leftBoundX = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._minimum);
                    double? rightBoundX = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._maximum);
                    if (startY != null && endY != null && leftBoundX != null && rightBoundX != null)
                    {
                        leftX = startY.Value;
                        bottomY = rightBoundX.Value;
                        rightX = endY.Value;
                        topY = leftBoundX.Value;
                    }
                }
                else
                {
                    // Not swapped: the vertical axis's minimum to maximum gives the angles, and
                    // start/end mapped on the horizontal axis give the radii, so the band is a
                    // ring.
                    double? startX = horizontalAxis._scaleModel._value(start);
                    double? endX = horizontalAxis._scaleModel._value(end);
                    double? topBoundY = verticalAxis._scaleModel._value(verticalAxis._scaleModel._maximum);
                    double? bottomBoundY = verticalAxis._scaleModel._value(verticalAxis._scaleModel._minimum);

                    if (startX != null && endX != null && topBoundY != null && bottomBoundY != null)
                    {
                        leftX = bottomBoundY.Value;
                        topY = endX.Value;
                        rightX = topBoundY.Value;
                        bottomY = startX.Value;
                    }
                }
            }
            else
            {
                // Swapped, other axis: start/end on the horizontal axis give the radii and the
                // angle runs a full turn, 0 to 2π, so the band is a complete annulus.
                if (_isSwapedAxes())
                {
                    double? leftBoundX = horizontalAxis._scaleModel._value(start);
                    double? rightBoundX = horizontalAxis._scaleModel._value(end);
                    if (leftBoundX != null && rightBoundX != null)
                    {
                        leftX = 0;
                        rightX = 2 * Math.PI;
                        bottomY = rightBoundX.Value;
                        topY = leftBoundX.Value;
                    }
                }
                else
                {
                    // Not swapped, other axis: start/end on the vertical axis give the angles, and
                    // the horizontal axis's bounds give the radii.
                    double? startY = verticalAxis._scaleModel._value(start);
                    double? topBoundX = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._maximum);
                    double? endY = verticalAxis._scaleModel._value(end);
                    double? bottomBoundX = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._minimum);
                    if (startY != null && topBoundX != null && endY != null && bottomBoundX != null)
                    {
                        leftX = startY.Value;
                        topY = topBoundX.Value;
                        rightX = endY.Value;
                        bottomY = bottomBoundX.Value;
                    }
                }
            }
            IPoint center = _owner._getCartesianPlotView()._getCenter();
            // For example, leftX 1.2 and rightX 0.4 give netAngle 0.8 and start angle 0.4; radii
            // 80 and 30 become inner 30 and outer 80.
            double netAngle = Math.Abs(rightX - leftX);
            if(netAngle != 0)
            _donutGraphicsShape = new _DonutGraphicsShape(center.x, center.y,Math.Min(bottomY, topY), Math.Max(bottomY, topY), Math.Min(leftX, rightX), netAngle, _buildStyle());
        }

        /// <summary>
        /// Draws only when the last layout produced a shape.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_donutGraphicsShape == null)
            {
                return;
            }
            _donutGraphicsShape._draw(render);
        }


    }
}
