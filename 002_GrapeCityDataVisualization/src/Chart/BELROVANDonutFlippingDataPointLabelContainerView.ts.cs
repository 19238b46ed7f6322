/*
 * Works out where a donut flipping label attaches to a radial bar point and which way its local
 * axes face. The agent applies only to cartesian or radar plots without swapped axes.
 * pointAttachmentInfo picks the start or end edge of the arc, places the point halfway between the
 * inner and outer radius, and builds radial and tangent directions. The xDirIsInside flag lets the
 * junction layouters choose which label edge faces the connection.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDonutFlippingPointAttachInfo : _PointAttachInfo
    {
        /// <summary>
        /// When true, junction layouters reverse xDir before choosing which label edge becomes the
        /// junction.
        /// </summary>
        public bool xDirIsInside { get; set; }

        public _BELROVANDonutFlippingPointAttachInfo(IPoint point, IVector2d xDir, IVector2d yDir, IVector2d xOffsetDir, IVector2d yOffsetDir,
            bool xDirIsInside) : base(point, xDir, yDir, xOffsetDir, yOffsetDir)
        {
            this.xDirIsInside = xDirIsInside;
        }
    };

    public class _BELROVANDonutFlippingPointAttachmentAgent : _PointAttachmentAgent
    {
        private readonly IBarRadialCartesianPointView _view;
        private readonly Placement _placement;
        private readonly AnnotationPosition _position;

        protected IBarRadialCartesianPointView _pointView()
        {
            return _view;
        }

        public _BELROVANDonutFlippingPointAttachmentAgent(IBarRadialCartesianPointView pointView, Placement placement, AnnotationPosition position)
        {
            _view = pointView;
            _placement = placement;
            _position = position;
        }

        public override bool _filter(IQueryInterface obj)
        {
            var axisMode = _pointView()._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getPlotDefinition()._plotConfigOption.axisMode;
            switch (axisMode)
            {
                case AxisMode.radar:
                case AxisMode.cartesian:
                    return _pointView()._getSwapAxes() == false;
                default:
                    return false;
            }
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            // The query object is ignored, and the result depends only on the view, placement and
            // position given at construction.
            return _attachmentInfoForPoint(_pointView(), _placement, _position);
        }

        private _PointAttachInfo _attachmentInfoForPoint(IBarRadialCartesianPointView pointView, Placement placement, AnnotationPosition position)
        {
            var point = DrawingFactory.buildPoint(0, 0);
            var startAngle = pointView._getStartAngle();
            var sweepAngle = pointView._getSweepAngle();
            var cartesianGroupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var isPositive = placement == Placement.outside;
            // Outside counts as positive and inside or any other placement as negative, while
            // underneath, fit and auto follow the sign of the point itself.
            if (placement == Placement.underneath || placement == Placement.fit || placement == Placement.auto)
            {
                isPositive = pointView._isPositive();
            }
            var radialAxisView = cartesianGroupView._verticalAxisView() as IRadialAxisView;
            var isOutside = true;

            // When axis reversal and sign differ, the label moves to the end angle of the arc. For
            // example, start 0 with sweep π/2, outside placement and an unreversed axis gives
            // angle π/2 and isOutside false.
            if (radialAxisView!._scaleModel._getReversed() != isPositive)
            {
                startAngle += sweepAngle;
                isOutside = false;
            }

            point = pointView._getPointCoordOnDonutShape(startAngle, (pointView._getInnerRadius() + pointView._getRadius()) / 2);

            var sin = Math.sin(startAngle);
            IVector2d xDir;
            IVector2d yDir;
            yDir = _Vector2dFactory._buildVector(Math.cos(startAngle), Math.sin(startAngle));
            xDir = _Vector2dFactory._buildVector(Math.cos(startAngle + Math.PI / 2), Math.sin(startAngle + Math.PI / 2));

            // A positive sine reverses both directions and the outside flag. Continuing the
            // example, sin(π/2) is 1, so isOutside becomes true and stays true for a positive
            // position.
            if (sin > 0)
            {
                yDir = yDir._reverse();
                xDir = xDir._reverse();
                isOutside = !isOutside;
            }

            if (position != AnnotationPosition.positive)
            {
                isOutside = !isOutside;
            }

            // The offset directions come from the annotation library for this angle, separate from
            // the flipped xDir and yDir above.
            var xyDir = _AnnotationLib._getXYDirection(cartesianGroupView, startAngle);
            return new _BELROVANDonutFlippingPointAttachInfo(point, xDir, yDir, xyDir.xDir, xyDir.yDir, isOutside);
        }
    };
}
