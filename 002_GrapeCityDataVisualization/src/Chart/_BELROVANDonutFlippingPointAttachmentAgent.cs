/*
 * Computes where a donut-flipping label attaches to a radial bar point. The agent applies only to
 * plots that are neither Cartesian nor axis-swapped. For those it picks one end angle of the bar's
 * arc and places the point halfway between the inner and outer radius at that angle. It then
 * derives radial and tangential unit vectors, flips them for angles with a positive sine, and
 * toggles xDirIsInside for that flip and for the Outside position. Both junction layouters read
 * this flag from the returned _BELROVANDonutFlippingPointAttachInfo to choose which label edge to
 * connect.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Attach info that adds a flag telling junction layouters to reverse the x direction before
    /// choosing a label edge.
    /// </summary>
    public class _BELROVANDonutFlippingPointAttachInfo : _PointAttachInfo
    {
        private bool xDirIsInsideField;
        public bool xDirIsInside
        {
            get => this.xDirIsInsideField; set => this.xDirIsInsideField = value;
        }
        public _BELROVANDonutFlippingPointAttachInfo(IPoint point, IVector2d xDir, IVector2d yDir, IVector2d xOffsetDir, IVector2d yOffsetDir, bool xDirIsInside) : base(point, xDir, yDir, xOffsetDir, yOffsetDir)
        {
            this.xDirIsInside = xDirIsInside;
        }
    }

    public class _BELROVANDonutFlippingPointAttachmentAgent : _PointAttachmentAgent
    {
        private readonly IBarRadialCartesianPointView pointViewField;
        protected IBarRadialCartesianPointView _pointView()
        {
            return this.pointViewField;
        }

        private readonly Placement placementField;
        private readonly AnnotationPosition positionField;
        public override bool _filter(IQueryInterface obj)
        {
            // Walks from the point view up to the plot definition; Cartesian axis mode rejects the
            // agent outright, and otherwise it applies only when axes are not swapped.
            if (this._pointView()._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getDefinition()._plotConfigOption.axisMode == AxisMode.Cartesian)
            {
                return false;
            }
            return (this._pointView()._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes() == false);
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _buildAttachInfo(this._pointView(), placementField, positionField);
        }
        public _BELROVANDonutFlippingPointAttachmentAgent(IBarRadialCartesianPointView pointView, Placement placement, AnnotationPosition position)
        {
            pointViewField = pointView;
            placementField = placement;
            positionField = position;
        }

        private _PointAttachInfo _buildAttachInfo(IBarRadialCartesianPointView pointView, Placement placement, AnnotationPosition position)
        {
            var point = DrawingFactory.buildPoint(0, 0);
            var donutPointView = pointView;
            var seriesView = donutPointView._getCartesianSeriesView();
            var plotView = seriesView._getCartesianGroupView();
            var direction = default(IVector2d);
            var offsetDirection = default(IVector2d);
            double angle = 0;
            bool isPositive = default(bool);

            // Point sign is read only for Bottom, Right and Left placements; for any other
            // placement isPositive stays false.
            if (placement == Placement.Bottom || placement == Placement.Right || placement == Placement.Left)
            {
                isPositive = pointView._isPositive();
            }

            var axis = plotView._verticalAxisView() as IRadialAxisView;
            var xDirIsInside = false;
            // Example: with an unreversed scale, a positive point gives false == false, so the
            // arc's end angle (start plus sweep) is used with the flag false. A negative point, or
            // a reversed scale with a positive point, uses the start angle with the flag true; an
            // unread sign counts as not positive.
            if (axis._scaleModel._getReversed() == (isPositive == false))
            {
                angle = pointView._getStartAngle() + pointView._getSweepAngle();
                xDirIsInside = false;
            }
            else
            {
                angle = pointView._getStartAngle();
                xDirIsInside = true;
            }

            // Point sits on the mid radius, (inner + outer) / 2, at the chosen angle.
            point = pointView._getPointCoordOnDonutShape(angle, (pointView._getInnerRadius() + pointView._getRadius()) / 2);
            var s = GrapeCity.DataVisualization.TypeScript.Math.sin(angle);
            // direction is the radial unit vector (cos a, sin a); offsetDirection is it turned a
            // quarter turn, (cos(a + π/2), sin(a + π/2)) = (−sin a, cos a).
            direction = _Vector2dFactory._buildVector(GrapeCity.DataVisualization.TypeScript.Math.cos(angle),
                GrapeCity.DataVisualization.TypeScript.Math.sin(angle));
            offsetDirection = _Vector2dFactory._buildVector(GrapeCity.DataVisualization.TypeScript.Math.cos(angle + GrapeCity.DataVisualization.TypeScript.Math.PI / 2),
                GrapeCity.DataVisualization.TypeScript.Math.sin(angle + GrapeCity.DataVisualization.TypeScript.Math.PI / 2));

            // For angles with positive sine both vectors are reversed and the inside flag is
            // inverted with them.
            if (s > 0)
            {
                direction = direction._reverse();
                offsetDirection = offsetDirection._reverse();
                xDirIsInside = !xDirIsInside;
            }

            // Outside inverts the flag once more; e.g. a flipped angle placed Outside ends with
            // its pre-flip value.
            if (position == AnnotationPosition.Outside)
            {
                xDirIsInside = !xDirIsInside;
            }

            var xyDir = AnnotationLib._getXYDirection(plotView, angle);
            // Tangential vector fills the xDir slot and the radial one yDir, while the
            // axis-derived directions fill the offset slots.
            return new _BELROVANDonutFlippingPointAttachInfo(point, offsetDirection, direction, xyDir.xDir, xyDir.yDir, xDirIsInside);
        }
    }
}
