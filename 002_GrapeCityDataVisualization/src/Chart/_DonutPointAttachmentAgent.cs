/*
 * Computes where a data label attaches to one slice of a donut-style radial bar. The result holds
 * the attachment point, an anchor direction, a perpendicular "sharp" anchor, and the x/y
 * directions for the slice angle. _filter decides whether this agent applies, from the axis mode
 * and whether the axes are swapped. pointAttachmentInfo asks the label object for its position and
 * placement. An unset position centres the label in the ring. Any other position hands off to the
 * outside computation, which places the label by placement at a slice edge, the inner radius or
 * the outer radius.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;

using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DonutPointAttachmentAgent
        : _PointAttachmentAgent
    {
        private readonly IBarRadialCartesianPointView _pointView_;

        protected IBarRadialCartesianPointView _pointView()
        {
            return _pointView_;
        }

        /// <summary>
        /// Returns true for Radial mode only when the axes are not swapped, and for Polygonal mode
        /// only when they are. Every other mode returns true. This is the mirror of
        /// _PiePointAttachmentAgent._filter, so in those two modes exactly one of the two agents
        /// applies.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            var plotDef = (this._pointView()._getPlotView() as ICartesianPlotView);
            var p = plotDef._getCartesianPlotDefinition();
            var axisMode = p._getAxisMode();

            switch (axisMode)
            {
                case AxisMode.Radial:
                    return !plotDef._isSwapedAxes();
                case AxisMode.Polygonal:
                    return plotDef._isSwapedAxes();
            }

            return true;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            // The query name matches the one _DataLabelAttachmentAgentProxy answers. Objects that
            // do not yield an IAnnotationPosition get no attachment info.
            if (_queryInterface(obj, "Vrm8LcXYlYDgqk6T6VrrDARglAWCoj") is IAnnotationPosition position)
            {
                return _pieDonutValueLabelAttachmentInfo(this._pointView(), position.placement, position.position);
            }
            return null;
        }

        public _DonutPointAttachmentAgent(IBarRadialCartesianPointView pointView)
        {
            this._pointView_ = pointView;
        }

        private _PointAttachInfo _pieDonutValueLabelAttachmentInfo(IBarRadialCartesianPointView barPointView, Placement placement, AnnotationPosition annotationPosition)
        {
            IVector2d anchor, sharpAnchor;
            // The enum's zero value counts as "no position set" and takes the centred layout.
            if (annotationPosition == default(AnnotationPosition))
            {
                // The label sits at the slice's mid-angle; for example, start 0 and sweep π/2 give
                // π/4.
                var angle = barPointView._getStartAngle() + barPointView._getSweepAngle() / 2;
                IPoint point;
                double radius;

                var r = barPointView._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() as IRadialAxisView;
                // An unreversed radial axis gets the reversed radial unit vector as anchor and the
                // +90° tangent as sharp anchor. A reversed axis gets the reverse of each.
                if (!(r)._scaleModel._getReversed())
                {
                    anchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle),
                            Math.sin(angle))._reverse();
                    sharpAnchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle + Math.PI / 2),
                            Math.sin(angle + Math.PI / 2));
                }
                else
                {
                    anchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle),
                            Math.sin(angle));
                    sharpAnchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle + Math.PI / 2),
                            Math.sin(angle + Math.PI / 2))._reverse();
                }

                // The radius is halfway through the ring; for example, inner 40 and outer 100 give
                // 70.
                radius = barPointView._getInnerRadius() + (barPointView._getRadius() - barPointView._getInnerRadius()) / 2;

                point = barPointView._getPointCoordOnDonutShape(angle, radius);

                var xyDir = AnnotationLib._getXYDirection(barPointView._getCartesianSeriesView()._getCartesianGroupView(), angle);
                return new _PointAttachInfo(point, anchor, sharpAnchor, xyDir.xDir, xyDir.yDir);
            }

            // From here on only placement matters; the position value is not read again.
            return this._outsidePieDonutValueLabelAttachmentInfo(barPointView, placement);
        }

        private _PointAttachInfo _outsidePieDonutValueLabelAttachmentInfo(IBarRadialCartesianPointView barPointView, Placement placement)
        {
            IVector2d anchor, sharpAnchor;
            double angle, radius;

            // Left, Right and Auto put the label on a radial edge of the slice at mid-ring. Auto
            // takes its side from the point's sign, with Left counting as positive.
            if (placement == Placement.Left || placement == Placement.Right || placement == Placement.Auto)
            {
                bool positive = (placement == Placement.Left);
                if (placement == Placement.Auto)
                {
                    positive = barPointView._isPositive();
                }

                var r = barPointView._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() as IRadialAxisView;
                // On an unreversed vertical axis, Left takes the end edge (start plus sweep) and
                // Right takes the start edge. A reversed axis swaps them, and the anchors flip to
                // match.
                if ((r)._scaleModel._getReversed() == !positive)
                {
                    angle = barPointView._getStartAngle() + barPointView._getSweepAngle();
                    anchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle),
                            Math.sin(angle))._reverse();
                    sharpAnchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle + Math.PI / 2),
                            Math.sin(angle + Math.PI / 2));
                }
                else
                {
                    angle = barPointView._getStartAngle();
                    anchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle),
                            Math.sin(angle));
                    sharpAnchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle + Math.PI / 2),
                            Math.sin(angle + Math.PI / 2))._reverse();
                }

                // This is the same mid-ring radius as the centred layout, written as an average.
                radius = (barPointView._getInnerRadius() + barPointView._getRadius()) / 2;
            }
            else
            {
                // Every other placement keeps the mid-angle and picks the inner or outer rim.
                angle = barPointView._getStartAngle() + barPointView._getSweepAngle() / 2;

                // Top and bottom follow the horizontal axis's reversal, while left and right
                // follow the vertical axis.
                var r = barPointView._getCartesianSeriesView()._getCartesianGroupView()._horizontalAxisView() as IRadialAxisView;
                // On an unreversed axis, Top goes to the inner radius and Bottom to the outer
                // radius; reversal swaps them. At the inner rim both the tangent anchor and the
                // radial sharp anchor are reversed.
                if ((r)._scaleModel._getReversed() == !(placement == Placement.Top))
                {
                    radius = barPointView._getInnerRadius();
                    anchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle + Math.PI / 2),
                            Math.sin(angle + Math.PI / 2))._reverse();
                    sharpAnchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle),
                            Math.sin(angle))._reverse();
                }
                else
                {
                    radius = barPointView._getRadius();
                    anchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle + Math.PI / 2),
                            Math.sin(angle + Math.PI / 2));
                    sharpAnchor =
                        _Vector2dFactory._buildVector(
                            Math.cos(angle),
                            Math.sin(angle));
                }
            }

            // Both branches end here with a chosen angle and radius, which give the point on the
            // donut shape.
            var point = barPointView._getPointCoordOnDonutShape(angle, radius);

            var xyDir = AnnotationLib._getXYDirection(barPointView._getCartesianSeriesView()._getCartesianGroupView(), angle);
            return new _PointAttachInfo(point, anchor, sharpAnchor, xyDir.xDir, xyDir.yDir);
        }
    }
}
