/*
 * Draws connector lines between neighbouring bars of each series in one overlay group. On each
 * pass that is not the label pass, _drawView walks the group's series views. For every connected
 * pair of neighbouring viewport point views it asks getLineGraphicsShape for a segment, keeps the
 * non-null results in _lineShapes, and then draws them inside the plot's clipping region.
 * getLineGraphicsShape picks each segment's end points from the bar geometry for funnel,
 * rectangular and radial bars. Axis reversal, swapped axes and isPointViewNegative decide which
 * edge of each bar the line touches.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarLineCartesianOverlayItemView : _CartesianOverlayItemView<IBarLineCartesianOverlayView>
    {
        /// <summary>
        /// Segments built by the latest _drawView call; the list is replaced with a new one at the
        /// start of each pass, so segments do not pile up across redraws.
        /// </summary>
        private List<ILineGraphicsShape> _lineShapes = new List<ILineGraphicsShape>();

        public _BarLineCartesianOverlayItemView(
            IBarLineCartesianOverlayView overlayView,
            ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView) { }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// Returns the segment from lastPointView to thisPointView, or null when the two views are
        /// not both funnel, both rectangular-bar or both radial-bar views, or when a funnel corner
        /// is missing.
        /// </summary>
        private ILineGraphicsShape getLineGraphicsShape(IPointView lastPointView, ICartesianPointView thisPointView, IStyle style)
        {
            var cartesianGroupView = _getCartesianGroupView();

            var isHAxisReversed = cartesianGroupView._horizontalAxisView()._scaleModel._getReversed();
            var isVAxisReversed = cartesianGroupView._verticalAxisView()._scaleModel._getReversed();
            // For funnel pieces the line runs from the top-right corner of the earlier piece to
            // the top-left corner of the next one.
            if (lastPointView is IFunnelCartesianPointView && thisPointView is IFunnelCartesianPointView)
            {
                var topRight = (lastPointView as IFunnelCartesianPointView)._getTopRight();
                var topLeft = (thisPointView as IFunnelCartesianPointView)._getTopLeft();
                if (topRight == null || topLeft == null) return null;
                return new _LineGraphicsShape(topRight.x, topRight.y, topLeft.x, topLeft.y, style, null, null);
            }
            if (lastPointView is IBarXyCartesianPointView && thisPointView is IBarXyCartesianPointView)
            {
                var barPointViewA = lastPointView as IBarXyCartesianPointView;
                var barPointViewB = thisPointView as IBarXyCartesianPointView;
                // With swapped axes values run horizontally, so a bar's value end is its right
                // edge unless exactly one of horizontal reversal and negative value holds. The
                // line runs from bar A's top to bar B's bottom, or from A's bottom to B's top when
                // the vertical axis is reversed.
                if (_isSwapedAxes())
                {
                    var xA = _xor(isHAxisReversed, isPointViewNegative(barPointViewA)) ? barPointViewA._getBarRectangle().left : barPointViewA._getBarRectangle().right;
                    var yA = isVAxisReversed ? barPointViewA._getBarRectangle().bottom : barPointViewA._getBarRectangle().top;
                    var xB = _xor(isHAxisReversed, isPointViewNegative(barPointViewB)) ? barPointViewB._getBarRectangle().left : barPointViewB._getBarRectangle().right;
                    var yB = isVAxisReversed ? barPointViewB._getBarRectangle().top : barPointViewB._getBarRectangle().bottom;
                    return new _LineGraphicsShape(xA, yA, xB, yB, style, null, null);
                }
                else
                {
                    // Unswapped, the line leaves A's right edge and enters B's left edge, and the
                    // sides flip when the horizontal axis is reversed. The height is each bar's
                    // top unless the XOR of vertical reversal and negativity picks its bottom; for
                    // example, two positive bars with no reversal give A.right,A.top to
                    // B.left,B.top.
                    var xA = isHAxisReversed ? barPointViewA._getBarRectangle().left : barPointViewA._getBarRectangle().right;
                    var yA = _xor(isVAxisReversed, isPointViewNegative(barPointViewA)) ? barPointViewA._getBarRectangle().bottom : barPointViewA._getBarRectangle().top;
                    var xB = isHAxisReversed ? barPointViewB._getBarRectangle().right : barPointViewB._getBarRectangle().left;
                    var yB = _xor(isVAxisReversed, isPointViewNegative(barPointViewB)) ? barPointViewB._getBarRectangle().bottom : barPointViewB._getBarRectangle().top;
                    return new _LineGraphicsShape(xA, yA, xB, yB, style, null, null);
                }
            }

            if (lastPointView is IBarRadialCartesianPointView && thisPointView is IBarRadialCartesianPointView)
            {
                var radialPointViewA = lastPointView as IBarRadialCartesianPointView;
                var radialPointViewB = thisPointView as IBarRadialCartesianPointView;
                // For radial bars the angle end (start, or start plus sweep) stands in for the
                // horizontal edge and the inner or outer radius for the vertical one. A and B take
                // opposite radii, and _getPointCoordOnDonutShape turns each angle and radius into
                // a point.
                if (_isSwapedAxes())
                {
                    var angleA = _xor(isHAxisReversed, isPointViewNegative(radialPointViewA)) ?
                    radialPointViewA._getStartAngle() :
                    radialPointViewA._getStartAngle() + radialPointViewA._getSweepAngle();
                    var radialValueA = isVAxisReversed ?
                    radialPointViewA._getInnerRadius() :
                    radialPointViewA._getRadius();
                    var angleB = _xor(isHAxisReversed, isPointViewNegative(radialPointViewB)) ?
                    radialPointViewB._getStartAngle() :
                    radialPointViewB._getStartAngle() + radialPointViewB._getSweepAngle();
                    var radialValueB = isVAxisReversed ?
                    radialPointViewB._getRadius() :
                    radialPointViewB._getInnerRadius();
                    var pointCoordA = radialPointViewA._getPointCoordOnDonutShape(angleA, radialValueA);
                    var pointCoordB = radialPointViewB._getPointCoordOnDonutShape(angleB, radialValueB);
                    return new _LineGraphicsShape(pointCoordA.x, pointCoordA.y, pointCoordB.x, pointCoordB.y, style, null, null);
                }
                else
                {
                    // Without swapped axes the roles exchange: vertical reversal XOR the sign
                    // chooses the angle end, and horizontal reversal chooses the radius.
                    var angleA = _xor(isVAxisReversed, isPointViewNegative(radialPointViewA)) ?
                    radialPointViewA._getStartAngle() :
                    radialPointViewA._getStartAngle() + radialPointViewA._getSweepAngle();
                    var radialValueA = isHAxisReversed ?
                    radialPointViewA._getInnerRadius() :
                    radialPointViewA._getRadius();
                    var angleB = _xor(isVAxisReversed, isPointViewNegative(radialPointViewB)) ?
                    radialPointViewB._getStartAngle() :
                    radialPointViewB._getStartAngle() + radialPointViewB._getSweepAngle();
                    var radialValueB = isHAxisReversed ?
                    radialPointViewB._getRadius() :
                    radialPointViewB._getInnerRadius();

                    var pointCoordA = radialPointViewA._getPointCoordOnDonutShape(angleA, radialValueA);
                    var pointCoordB = radialPointViewB._getPointCoordOnDonutShape(angleB, radialValueB);
                    return new _LineGraphicsShape(pointCoordA.x, pointCoordA.y, pointCoordB.x, pointCoordB.y, style, null, null);
                }
            }

            return null;
        }

        /// <summary>
        /// A non-range point with a display value is negative when its value is below the display
        /// value's previous value, with nulls counting as zero; for example, value 3 with previous
        /// 5 is negative. Range points and points without a display value fall back to
        /// _isPositive() being false.
        /// </summary>
        private bool isPointViewNegative(ICartesianPointView pointView)
        {
            if (!pointView._isRangePointView())
            {
                var displayValue = pointView._getDisplayValue();
                if (displayValue != null)
                {
                    var value = displayValue.value == null ? 0 : displayValue.value.Value;
                    var previousValue = displayValue.previous == null ? 0 : displayValue.previous.Value;
                    return value < previousValue;
                }
            }

            return pointView._isPositive() == false;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The label pass draws no connector lines and leaves the current segment list as it
            // is.
            if (context._renderLabel)
            {
                return;
            }

            _lineShapes = new List<ILineGraphicsShape>();

            // Each segment in this pass gets the same clone of the owner's bar-line style rather
            // than the owner's cached instance.
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_owner._getBarLineStyle());

            _getCartesianGroupView()._traverseCartesianSeriesView<ITraverseContext>((seriesView, traverseContext) =>
            {
                var pointViews = seriesView._viewportPointViews();

                // Pairs each point with its successor, so n viewport points give at most n − 1
                // segments, and empty or single-point series give none.
                for (var i = 0; i < pointViews.Count - 1; i++)
                {
                    var pointView = pointViews.@get(i);
                    var nextPointView = pointViews.@get(i + 1);
                    if (!seriesView._getConnectedStatus(pointView, nextPointView)) continue;
                    var lineShape = getLineGraphicsShape(pointView, nextPointView, style);
                    if (lineShape == null) continue;
                    _lineShapes.Add(lineShape);
                }
            }, null);

            // Segments are drawn in a group clipped to the plot's clipping region; no group is
            // drawn when there are no segments.
            if (_lineShapes.Count > 0)
            {
                render.drawGroup(null, _getCartesianGroupView()._getCartesianPlotView()._getClippingRegion(),
                null, groupRender =>
                {
                    foreach (var lineShape in _lineShapes)
                    {
                        lineShape._draw(groupRender);
                    }
                });
            }
        }
    }
}
