/*
 * Finds where a data label attaches to a sunburst or donut segment, working in polar terms. The
 * anchor starts at the segment's mid angle and mid radius, and the placement signs move it to the
 * outer or inner radius and to the end or start of the sweep. From the anchor it builds a position
 * plus radial and tangential direction vectors. It then either keeps the label horizontal or sets
 * the prototype's rotation, and it installs the matching junction layouter on the prototype on
 * every call.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSunburstDonutPointViewAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView : class, ISunburstPointView
    {
        private readonly IPointView pointView;
        private readonly IGCESDataLabelOption option;
        private readonly IRotatableLabelShapePrototype shapePrototype;

        protected IPointView _view()
        {
            return pointView;
        }

        public override bool _filter(IQueryInterface obj)
        {
            // Applies only when the stored view is a sunburst point view; pointAttachmentInfo
            // checks again and returns null otherwise.
            return _view() is ISunburstPointView;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (pointView is ISunburstPointView)
            {
                ISunburstPointView view = pointView as ISunburstPointView;
                return _buildPointAttachmentInfo(view, this.option.xPlacement, this.option.yPlacement, this.option.angle);
            }
            return null;
        }

        public _BelrovanSunburstDonutPointViewAttachmentAgent(IPointView pointView, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            this.pointView = pointView;
            this.option = option;
            this.shapePrototype = shape;
        }

        private bool swapped(IPlotView a)
        {
            // Axes are treated as never swapped, so xswapped is always false below.
            return false;
        }

        private _PointAttachInfo _buildPointAttachmentInfo(ISunburstPointView a, DataLabelAxisPlacement b, DataLabelAxisPlacement c, DataLabelAngleType d)
        {
            var plotView = a._getPlotView();
            // Hidden segments yield null instead of attachment info.
            if (!a._isVisible())
            {
                return null;
            }

            // For example, a start of 0 and a sweep of π/2 give an angle of π/4, and a radius of
            // 100 with an inner radius of 40 gives 70.
            double angle = a._getStartAngle() + a._getSweepAngle() / 2.0D;
            double radius = (a._getRadius() + a._getInnerRadius()) / 2.0D;
            double x = _BelrovanLabelUtility.xAxisPositionValue(a, b), y = _BelrovanLabelUtility.yAxisPositionValue(a, c);
            var xswapped = swapped(plotView);

            // With no swap, a positive x moves the anchor to the outer radius and a negative one
            // to the inner radius. A positive y moves it to the end of the sweep and a negative
            // one to the start. A zero keeps the midpoint.
            if (x != 0)
            {
                if (x > 0)
                {
                    if (!xswapped)
                        radius = a._getRadius();
                    else
                        angle = a._getStartAngle() + a._getSweepAngle();
                }
                else
                {
                    if (!xswapped)
                        radius = a._getInnerRadius();
                    else
                        angle = a._getStartAngle();
                }
            }

            if (y != 0)
            {
                if (y > 0)
                {
                    if (!xswapped)
                        angle = a._getStartAngle() + a._getSweepAngle();
                    else
                        radius = a._getRadius();
                }
                else
                {
                    if (!xswapped)
                        angle = a._getStartAngle();
                    else
                        radius = a._getInnerRadius();
                }
            }


            // A zero radius, such as an inner radius of 0 picked by a negative x, falls back to 20
            // so the anchor moves off the center.
            if (radius == 0)
            {
                radius = 20;
            }

            _BELROVANPointAttachmenInfo infoWithAngle = null;

            {
                // For example, a center of (200, 150), an angle of 0 and a radius of 70 place the
                // anchor at (270, 150). xnormalize points outward along the radius and ynormalize
                // points a quarter turn ahead of it.
                var position = DrawingFactory.buildPoint(a._getCenter().x + Math.cos(angle) * radius, a._getCenter().y + Math.sin(angle) * radius);
                var xnormalize = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
                var ynormalize = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2));

                if (xswapped)
                {
                    var t = xnormalize;
                    xnormalize = ynormalize;
                    ynormalize = t;
                }

                if (_BelrovanLabelUtility.xAxisFarDirection(a) < 0)
                {
                    xnormalize = xnormalize._reverse();
                }
                if (_BelrovanLabelUtility.yAxisFarDirection(a) < 0)
                {
                    ynormalize = ynormalize._reverse();
                }

                // Horizontal labels keep screen-aligned base vectors, leave the prototype's angle
                // untouched and record the radial angle on the info.
                if (d == DataLabelAngleType.Horizontal)
                {
                    this.shapePrototype._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(this.option, this.shapePrototype));
                    infoWithAngle = new _BELROVANPointAttachmenInfo(position, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), xnormalize, ynormalize);
                    infoWithAngle.radialAngle = angle;
                }
                else
                {
                    var radialX = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
                    var radialY = _Vector2dFactory._buildVector(Math.cos(angle - Math.PI / 2), Math.sin(angle - Math.PI / 2));

                    // angle2 is the radial direction measured against the horizontal, and the
                    // left-pointing check below uses it.
                    var angle2 = radialX._angle(_Vector2dFactory._buildHorizontalVector());

                    double adjustAngel = 0;
                    if (_BelrovanLabelUtility.xor(d == DataLabelAngleType.Auto, xswapped))
                    {
                        adjustAngel += -Math.PI / 2;
                    }

                    // A left-pointing result gets a half turn added. For example, angle2 = 3π/4
                    // with no extra turn has a cosine of about -0.71, so the prototype angle
                    // becomes π.
                    if (Math.cos(angle2 + adjustAngel) < 0)
                    {
                        adjustAngel += Math.PI;
                    }
                    this.shapePrototype._setAngle(adjustAngel);
                    this.shapePrototype._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(this.option, this.shapePrototype));
                    infoWithAngle = new _BELROVANPointAttachmenInfo(position, radialX, radialY, xnormalize, ynormalize);
                }
            }

            // Both branches assign infoWithAngle, so it is never null here.
            infoWithAngle.swapped = xswapped;
            infoWithAngle.xposition = x;
            infoWithAngle.yposition = y;

            return infoWithAngle;
        }
    }
}
