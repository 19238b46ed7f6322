/*
 * Places data labels on rectangle-shaped cartesian points. The constructor installs a junction
 * layouter on the shape. Each attachment query anchors the label on the point's rectangle from the
 * option's x and y placement, rotates the shape when the angle is not horizontal, and chooses
 * offset directions. Swapped axes exchange the roles of x and y, and a negative axis far direction
 * reverses that axis's offset vector.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanRectangleViewPointAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView : ICartesianPointView
    {
        private readonly TPointView _pointView;
        private readonly IGCESDataLabelOption _option;
        private readonly IRotatableLabelShapePrototype _shape;

        public _BelrovanRectangleViewPointAttachmentAgent(
          TPointView pointView,
          IGCESDataLabelOption option,
          IRotatableLabelShapePrototype shape)
        {
            this._pointView = pointView;
            this._option = option;
            this._shape = shape;
            // The layouter is bound to the same option and shape this agent holds, so the
            // placement set below and the junction layout share state.
            this._shape._setJunctionLayouter(new _BELROVANLabelJunctionLayouter(this._option, this._shape));
        }

        protected IPointView _view()
        {
            return _pointView;
        }

        public override bool _filter(IQueryInterface obj)
        {
            return true;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _buildAttachmentInfo(this._pointView, this._option.xPlacement, this._option.yPlacement, this._option.angle);
        }

        private bool _isSwappedAxes(IPlotView plotView)
        {
            return plotView is ICartesianPlotView ? (plotView as ICartesianPlotView)._isSwapedAxes() : false;
        }

        private _PointAttachInfo _buildAttachmentInfo(
          TPointView pointView,
          DataLabelAxisPlacement xPlacement,
          DataLabelAxisPlacement yPlacement,
          DataLabelAngleType angle)
        {
            // Starts at the rectangle center. Example, unswapped, with x value 1 and y value -1: x
            // moves to rect.right and y to rect.bottom, giving the bottom-right corner.
            IRectangle rect = _getRectangle((ICartesianPointView)pointView);
            IPoint center = rect.center;
            bool swaped = this._isSwappedAxes(pointView._getPlotView());
            double axisPositionValue1 = BELROVANLabelUtil.xAxisPositionValue((IPointView)pointView, xPlacement);
            if (axisPositionValue1 != 0.0)
            {
                if (axisPositionValue1 > 0.0)
                {
                    if (swaped)
                        center.y = rect.top;
                    else
                        center.x = rect.right;
                }
                else if (swaped)
                    center.y = rect.bottom;
                else
                    center.x = rect.left;
            }

            // With unswapped axes each placement writes its own coordinate; with swapped axes x
            // placement writes y and y placement writes x. Either way each coordinate is set at
            // most once.
            double axisPositionValue2 = BELROVANLabelUtil.yAxisPositionValue((IPointView)pointView, yPlacement);
            if (axisPositionValue2 != 0.0)
            {
                if (axisPositionValue2 > 0.0)
                {
                    if (swaped)
                        center.x = rect.right;
                    else
                        center.y = rect.top;
                }
                else if (swaped)
                    center.x = rect.left;
                else
                    center.y = rect.bottom;
            }

            // A -π/2 rotation is applied for ParallelToY on unswapped axes, or for any other
            // non-horizontal angle on swapped axes. In the remaining cases no angle is set here.
            if (angle != DataLabelAngleType.Horizontal)
            {
                if (BELROVANLabelUtil.xor(angle == DataLabelAngleType.ParallelToY, swaped))
                    this._shape._setAngle((-Math.PI / 2));
            }

            var xDirection = _Vector2dFactory._buildHorizontalVector();
            var yDirection = _Vector2dFactory._buildVerticalVector();
            // Swapping the axes also swaps the offset directions, so x offsets follow the vertical
            // vector.
            if (swaped)
            {
                var vector2d = xDirection;
                xDirection = yDirection;
                yDirection = vector2d;
            }

            // A negative far direction reverses that offset vector, so the offset follows the
            // axis's far side.
            if (BELROVANLabelUtil.xAxisFarDirection((IPointView)pointView) < 0.0)
                xDirection = xDirection._reverse();
            if (BELROVANLabelUtil.yAxisFarDirection((IPointView)pointView) < 0.0)
                yDirection = yDirection._reverse();
            // The base axes are always the plain horizontal and vertical vectors. Only the offset
            // directions carry the swap and the reversal.
            return new _BELROVANPointAttachmenInfo(center, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), xDirection, yDirection)
            {
                swapped = swaped,
                xposition = axisPositionValue1,
                yposition = axisPositionValue2
            };
        }
    }
}
