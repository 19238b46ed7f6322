/*
 * Finds where and how a data label attaches to a bar segment drawn in donut form on a radial
 * cartesian plot. pointAttachmentInfo passes the option's x and y placements and angle type to
 * _build. _build starts at the middle of the segment's sweep and radius band and moves to an edge
 * for each nonzero placement. It converts the angle and radius to a point and builds the label's
 * direction vectors. It also sets the angle and junction layouter on the shared label shape, so
 * that shape reflects the most recent build.
 */
using System;

using Options = GrapeCity.DataVisualization.Options;
using DataLabelAxisPlacement = GrapeCity.DataVisualization.Options.DataLabelAxisPlacement;
using DataLabelAngleType = GrapeCity.DataVisualization.Options.DataLabelAngleType;
using IPlotView = GrapeCity.DataVisualization.Chart.IPlotView;
using IPoint = GrapeCity.DataVisualization.Chart.IPoint;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using ICartesianPointView = GrapeCity.DataVisualization.Chart.ICartesianPointView;
using IBarRadialCartesianPointView = GrapeCity.DataVisualization.Chart.IBarRadialCartesianPointView;
using IPointView = GrapeCity.DataVisualization.Chart.IPointView;
using ICartesianPlotView = GrapeCity.DataVisualization.Chart.ICartesianPlotView;
using IRadialAxisView = GrapeCity.DataVisualization.Chart.IRadialAxisView;
using AxisMode = GrapeCity.DataVisualization.Options.AxisMode;
using IRectangle = GrapeCity.DataVisualization.Chart.IRectangle;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanCartesianDonutPointViewAttachmentAgent<TPointView>
        : _PointAttachmentAgent where TPointView : IBarRadialCartesianPointView
    {
        private readonly IPointView _pointView;

        protected IPointView _view() => _pointView;

        private readonly Options.IGCESDataLabelOption _option;

        private readonly IRotatableLabelShapePrototype _shape;

        public _BelrovanCartesianDonutPointViewAttachmentAgent(IPointView pointView,
            Options.IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            _pointView = pointView;
            _option = option;
            _shape = shape;
        }

        /// <summary>
        /// The argument is ignored; only the stored view's type decides.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            return _view() is IBarRadialCartesianPointView;
        }

        /// <summary>
        /// Other view types give null, as an invisible point does.
        /// </summary>
        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (_pointView is IBarRadialCartesianPointView)
            {
                var pointView = _pointView as IBarRadialCartesianPointView;
                return _build(pointView, this._option.xPlacement, this._option.yPlacement,
                    this._option.angle);
            }

            return null;
        }

        /// <summary>
        /// Non-cartesian plot views count as not swapped.
        /// </summary>
        private bool _isSwapAxis(IPlotView plotView)
        {
            if(plotView is ICartesianPlotView)
            {
                return (plotView as ICartesianPlotView)._isSwapedAxes();
            }

            return false;
        }

        private _PointAttachInfo _build(IBarRadialCartesianPointView pointView,
            DataLabelAxisPlacement xPlacement,
            DataLabelAxisPlacement yPlacement,
            DataLabelAngleType angle)
        {
            var plotView = pointView._getPlotView();

            bool swapped;
            double angleValue;

            if (!pointView._isVisible())
                return null;
            
            // Default angle is the middle of the sweep, e.g. start 0 with sweep π/2 gives π/4.
            angleValue = pointView._getStartAngle() + pointView._getSweepAngle() / 2;

            double radius;
            double radiusV;

            swapped = this._isSwapAxis(plotView);
            // Default radius is midway across the band, e.g. inner 40 and outer 100 give 70.
            radiusV = (pointView._getRadius() + pointView._getInnerRadius()) / 2;

            double radiusValue;
            double angleValueV;

            // Only the sign of each value is used below: zero keeps the middle, positive picks the
            // far edge and negative the near edge. The raw values are stored on the result.
            radiusValue = BELROVANLabelUtil.yAxisPositionValue(pointView, yPlacement);
            angleValueV = BELROVANLabelUtil.xAxisPositionValue(pointView, xPlacement);

            // Unswapped, x moves the radius to the outer or inner edge; swapped, x moves the angle
            // to the end or start of the sweep.
            if (angleValueV != 0)
            {
                if (angleValueV > 0)
                {
                    if (swapped)
                        angleValue = pointView._getStartAngle() + pointView._getSweepAngle();
                    else
                        radiusV = pointView._getRadius();
                }
                else
                {
                    if (swapped)
                        angleValue = pointView._getStartAngle();
                    else
                        radiusV = pointView._getInnerRadius();
                }
            }

            // y does the converse of x, so both settings combine. Unswapped with both positive
            // gives outer radius at the end angle.
            if (radiusValue != 0)
            {
                if (radiusValue > 0)
                {
                    if (swapped)
                        radiusV = pointView._getRadius();
                    else
                        angleValue = pointView._getStartAngle() + pointView._getSweepAngle();
                }
                else
                {
                    if (swapped)
                        radiusV = pointView._getInnerRadius();
                    else
                        angleValue = pointView._getStartAngle();
                }
            }

            // A zero radius, e.g. inner radius 0 with a negative placement, becomes 0.001 so the
            // point is not exactly at the centre.
            if (radiusV == 0)
                radiusV = 0.001;

            radius = radiusV;

            _BELROVANPointAttachmenInfo result = null;

            var pointCoord = pointView._getPointCoordOnDonutShape(angleValue, radius);
            IVector2d xDir, yDir;
            // xDirF points outward along the radius and yDirF along the tangent at +π/2. When
            // swapped they are exchanged, so each follows the quantity its axis moves.
            IVector2d xDirF = _Vector2dFactory._buildVector(Math.cos(angleValue), Math.sin(angleValue));
            IVector2d yDirF = _Vector2dFactory._buildVector(Math.cos(angleValue + Math.PI / 2), Math.sin(angleValue + Math.PI / 2));

            if (swapped)
            {
                IVector2d temp = yDirF;
                yDirF = xDirF;
                xDirF = temp;
            }

            // Each direction is flipped when that axis's far side runs the other way.
            if (BELROVANLabelUtil.xAxisFarDirection(pointView) < 0.0)
                xDirF = xDirF._reverse();
            if (BELROVANLabelUtil.yAxisFarDirection(pointView) < 0.0)
                yDirF = yDirF._reverse();

            // Horizontal labels keep the screen axes for their own layout. The radial angle is
            // kept on the result for the horizontal junction layouter.
            if (angle == DataLabelAngleType.Horizontal)
            {
                this._shape._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(this._option, this._shape));
                result = new _BELROVANPointAttachmenInfo(pointCoord, _Vector2dFactory._buildHorizontalVector(),
                    _Vector2dFactory._buildVerticalVector(),
                    xDirF,
                    yDirF);
                result.radialAngle = angleValue;
            }
            else
            {
                // Otherwise the label frame turns with the segment: xDir points outward and yDir
                // lies at -π/2.
                xDir = _Vector2dFactory._buildVector(Math.cos(angleValue), Math.sin(angleValue));
                yDir = _Vector2dFactory._buildVector(Math.cos(angleValue - Math.PI / 2), Math.sin(angleValue - Math.PI / 2));

                var tAngle = xDir._angle(_Vector2dFactory._buildHorizontalVector());
                var extraAngle = 0.0;

                // A quarter turn is applied when exactly one of PerpendicularToY and swapped
                // holds. If the resulting direction has a negative cosine, a half turn is added.
                // For example, a total of 3π/4 becomes 7π/4, so text is not drawn upside down.
                if (BELROVANLabelUtil.xor(angle == DataLabelAngleType.PerpendicularToY, swapped)) extraAngle += -Math.PI / 2;
                if (Math.cos(tAngle + extraAngle) < 0.0) extraAngle += Math.PI;

                // Mutates the shared shape passed to the constructor.
                this._shape._setAngle(extraAngle);
                this._shape._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(this._option, this._shape));
                result = new _BELROVANPointAttachmenInfo(pointCoord, xDir, yDir, xDirF, yDirF);
            }

            // Stores the swap state and the signed placements so later layout can tell which edge
            // was chosen.
            result.swapped = swapped;
            result.xposition = angleValueV;
            result.yposition = radiusValue;
            return result;
        }
    }
}
