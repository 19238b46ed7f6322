/*
 * Finds where a data label attaches to a rectangular cartesian point. The constructor stores the
 * point view, the option and the rotatable shape prototype, and installs a junction layouter on
 * the prototype. Each request starts at the rectangle's center, moves toward edges according to
 * the signs of the placement values, may turn the prototype a quarter turn, and returns info with
 * horizontal and vertical base vectors plus direction vectors aimed at each axis's far side.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanRectangleViewPointAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView : class, ICartesianPointView
    {
        private readonly TPointView pointView;
        private readonly IGCESDataLabelOption option;
        private readonly IRotatableLabelShapePrototype shapePrototype;

        protected IPointView _view()
        {
            return pointView;
        }

        public override bool _filter(IQueryInterface obj)
        {
            // Accepts every object.
            return true;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _buildPointAttachmentInfo(pointView, option.xPlacement, option.yPlacement, option.angle);
        }

        public _BelrovanRectangleViewPointAttachmentAgent(TPointView pointView, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            this.pointView = pointView;
            this.option = option;
            this.shapePrototype = shape;
            this.shapePrototype._setJunctionLayouter(new _BELROVANLabelJunctionLayouter(this.option, this.shapePrototype));
        }

        private bool swapped(IPlotView a)
        {
            // Only cartesian plot views can report swapped axes; any other view counts as
            // unswapped.
            return a is ICartesianPlotView ? (a as ICartesianPlotView)._getSwapAxes() : false;
        }

        private _PointAttachInfo _buildPointAttachmentInfo(TPointView a, DataLabelAxisPlacement b, DataLabelAxisPlacement c, DataLabelAngleType d)
        {
            var plotView = a._getPlotView();

            var _matchedR2 = _getRectangle(a);
            var position = _matchedR2.center;

            // Only the sign of each value is used below: positive, negative or zero.
            double x = _BelrovanLabelUtility.xAxisPositionValue(a, b), y = _BelrovanLabelUtility.yAxisPositionValue(a, c);
            var xswapped = swapped(plotView);

            // When the axes are not swapped, x picks the right or left edge and y picks the top or
            // bottom edge; when they are swapped, the roles trade. For example, x = 1 and y = -1
            // with no swap give the right edge's x and the bottom edge's y.
            if (x != 0)
            {
                if (x > 0)
                {
                    if (!xswapped)
                        position.x = _matchedR2.right;
                    else
                        position.y = _matchedR2.top;
                }
                else
                {
                    if (!xswapped)
                        position.x = _matchedR2.left;
                    else
                        position.y = _matchedR2.bottom;
                }
            }
            if (y != 0)
            {
                if (y > 0)
                {
                    if (!xswapped)
                        position.y = _matchedR2.top;
                    else
                        position.x = _matchedR2.right;
                }
                else
                {
                    if (!xswapped)
                        position.y = _matchedR2.bottom;
                    else
                        position.x = _matchedR2.left;
                }
            }

            // Horizontal labels never rotate. For other types, xor of Auto with the swap flag
            // decides the -π/2 turn, and when no turn applies the prototype's angle is left
            // unchanged.
            if (d != DataLabelAngleType.Horizontal)
            {
                if (_BelrovanLabelUtility.xor(d == DataLabelAngleType.Auto, xswapped))
                {
                    shapePrototype._setAngle(-Math.PI / 2);
                }
            }
            var xnormalize = _Vector2dFactory._buildHorizontalVector();
            var ynormalize = _Vector2dFactory._buildVerticalVector();
            // Swapped axes trade the two direction vectors before any reversal.
            if (xswapped)
            {
                var t = xnormalize;
                xnormalize = ynormalize;
                ynormalize = t;
            }

            // A negative far direction reverses the matching vector.
            if (_BelrovanLabelUtility.xAxisFarDirection(a) < 0)
            {
                xnormalize = xnormalize._reverse();
            }
            if (_BelrovanLabelUtility.yAxisFarDirection(a) < 0)
            {
                ynormalize = ynormalize._reverse();
            }

            return new _BELROVANPointAttachmenInfo(position, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), xnormalize, ynormalize) { swapped = xswapped, xposition = x, yposition = y };
        }

    }

}
