/*
 * Finds where and how a data label attaches to a symbol point on a cartesian plot whose vertical
 * axis is radial. pointAttachmentInfo passes the option's placements and angle type to _build.
 * _build takes the point's rectangle and moves from its centre to an edge for each nonzero
 * placement. It then rotates that position about the centre by the angle from the plot centre to
 * the point. Direction vectors and the shared shape's angle and junction layouter are set as in
 * the donut agent, so the shape reflects the latest build.
 */
using System;
using Options = GrapeCity.DataVisualization.Options;
using DataLabelAxisPlacement = GrapeCity.DataVisualization.Options.DataLabelAxisPlacement;
using DataLabelAngleType = GrapeCity.DataVisualization.Options.DataLabelAngleType;
using ICartesianPlotView = GrapeCity.DataVisualization.Chart.ICartesianPlotView;
using IPlotView = GrapeCity.DataVisualization.Chart.IPlotView;
using IRadialAxisView = GrapeCity.DataVisualization.Chart.IRadialAxisView;
using IPoint = GrapeCity.DataVisualization.Chart.IPoint;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using AxisMode = GrapeCity.DataVisualization.Options.AxisMode;
using ICartesianPointView = GrapeCity.DataVisualization.Chart.ICartesianPointView;
using IPointView = GrapeCity.DataVisualization.Chart.IPointView;
using IRectangle = GrapeCity.DataVisualization.Chart.IRectangle;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanCartesianSymbolPointAttachmentAgent<TPointView>
        : _PointAttachmentAgent where TPointView : ICartesianPointView
    {
        private readonly TPointView _pointView;
        private Options.IGCESDataLabelOption _option;

        private IRotatableLabelShapePrototype _shape;

        public _BelrovanCartesianSymbolPointAttachmentAgent(TPointView pointView,
            Options.IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            _pointView = pointView;
            _option = option;
            _shape = shape;
        }

        /// <summary>
        /// Walks from the point view through its series and group views to the owning plot view.
        /// </summary>
        protected ICartesianPlotView _getCartesianPlotView(TPointView pointView)
        {
            return pointView._getCartesianSeriesView()._getCartesianGroupView()
                ._getCartesianPlotView();
        }


        /// <summary>
        /// Accepts every object, unlike the donut agent, which checks its view type.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            return true;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return this._build(this._pointView, this._option.xPlacement, this._option.yPlacement,
                this._option.angle);
        }

        /// <summary>
        /// Returns the direction from the plot centre to the point, measured against the
        /// horizontal. A point exactly at the centre has no direction, so the middle of the
        /// vertical radial axis is used instead. For example, start 0 with sweep 2π gives π. That
        /// branch assumes the vertical axis view is an IRadialAxisView.
        /// </summary>
        private double _getRadialAngle(TPointView pointView, IPoint pointer)
        {
            IPoint center;
            double radialAngle = 0.0, angle;

            var plotView = _getCartesianPlotView(pointView);

            // center is assigned inside the condition so the else branch can use it.
            if (pointer.equalsWith(center = plotView._getCenter()))
            {
                var axis1 = plotView._verticalAxisView() as IRadialAxisView;
                angle = axis1._startAngle() + axis1._sweep / 2;
                radialAngle = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle))._angle(_Vector2dFactory._buildHorizontalVector());
            }
            else
            {
                radialAngle = _Vector2dFactory._buildVector(pointer.x - center.x, pointer.y - center.y)._angle(_Vector2dFactory._buildHorizontalVector());
            }

            return radialAngle;
        }

        private _PointAttachInfo _build(TPointView pointView,
            DataLabelAxisPlacement xPlacement,
            DataLabelAxisPlacement yPlacement,
            DataLabelAngleType angle)
        {
            var plotView = _getCartesianPlotView(pointView);
            var arectLabelPK = _getRectangle(pointView);
            double angleValue = this._getRadialAngle(pointView, arectLabelPK.center);

            // rect and arectLabelPK are the same object, so the translation below evaluates to a
            // zero offset.
            IRectangle rect = arectLabelPK;

            var swapped = plotView._isSwapedAxes();

            IPoint pos = null;
            
            double radiusValue;
            double angleValueV;

            radiusValue = BELROVANLabelUtil.yAxisPositionValue(pointView, yPlacement);
            angleValueV = BELROVANLabelUtil.xAxisPositionValue(pointView, xPlacement);

            // Starts at the rectangle centre. Unswapped, x moves horizontally (positive to right,
            // negative to left) and y vertically (positive to bottom, negative to top); swapped,
            // the roles exchange. With left 10, right 30, top 50 and bottom 70, unswapped positive
            // x and negative y give (30, 50).
            pos = rect.center;

            if (angleValueV != 0)
            {
                if (angleValueV > 0)
                {
                    if (swapped)
                    {
                        pos.y = rect.bottom;
                    }
                    else
                    {
                        pos.x = rect.right;
                    }
                }
                else
                {
                    if (swapped)
                    {
                        pos.y = rect.top;
                    }
                    else
                    {
                        pos.x = rect.left;
                    }
                }
            }

            // Runs after the x step and touches the other coordinate, so both placements apply
            // together.
            if (radiusValue != 0)
            {
                if (radiusValue > 0)
                {
                    if (swapped)
                    {
                        pos.x = rect.right;
                    }
                    else
                    {
                        pos.y = rect.bottom;
                    }
                }
                else
                {
                    if (swapped)
                    {
                        pos.x = rect.left;
                    }
                    else
                    {
                        pos.y = rect.top;
                    }
                }
            }

            // Rotating about the rectangle centre by the radial angle turns the chosen edge offset
            // to follow the point's direction from the plot centre.
            Matrix mat = new Matrix(null);
            mat.translate(arectLabelPK.center.x - rect.center.x, arectLabelPK.center.y - rect.center.y);
            mat.rotate(angleValue, rect.center);
            pos = _MatrixUtility._transformPoint(mat, pos);

            _BELROVANPointAttachmenInfo result = null;

            // The unrotated frame is radial then tangential; swapping exchanges them so each
            // vector matches the axis it serves.
            IVector2d xDirF = _Vector2dFactory._buildVector(Math.cos(angleValue), Math.sin(angleValue));
            IVector2d yDirF = _Vector2dFactory._buildVector(Math.cos(angleValue + Math.PI / 2), Math.sin(angleValue + Math.PI / 2));

            if (swapped)
            {
                IVector2d temp = yDirF;
                yDirF = xDirF;
                xDirF = temp;
            }

            // A far direction below zero reverses that axis vector.
            if (BELROVANLabelUtil.xAxisFarDirection(pointView) < 0.0)
                xDirF = xDirF._reverse();
            if (BELROVANLabelUtil.yAxisFarDirection(pointView) < 0.0)
                yDirF = yDirF._reverse();

            // Horizontal labels are laid out with screen axes, and the radial angle travels on the
            // result for the horizontal layouter.
            if (angle == DataLabelAngleType.Horizontal)
            {
                this._shape._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(this._option, this._shape));
                result = new _BELROVANPointAttachmenInfo(pos, _Vector2dFactory._buildHorizontalVector(),
                    _Vector2dFactory._buildVerticalVector(),
                    xDirF,
                    yDirF);
                result.radialAngle = angleValue;
            }
            else
            {
                // The rotated frame has xDir along the radial angle and yDir a quarter turn back
                // from it.
                IVector2d xDir = _Vector2dFactory._buildVector(Math.cos(angleValue), Math.sin(angleValue));
                IVector2d yDir = _Vector2dFactory._buildVector(Math.cos(angleValue - Math.PI / 2), Math.sin(angleValue - Math.PI / 2));

                var tAngle = xDir._angle(_Vector2dFactory._buildHorizontalVector());
                var extraAngle = 0.0;

                // A quarter turn is applied when exactly one of PerpendicularToY and swapped is
                // true. A half turn is then added whenever the cosine of the total is negative,
                // keeping text upright.
                if (BELROVANLabelUtil.xor(angle == DataLabelAngleType.PerpendicularToY, swapped)) extraAngle += -Math.PI / 2;
                if (Math.cos(tAngle + extraAngle) < 0.0) extraAngle += Math.PI;

                // Mutates the shape shared with the caller before the junction layouter is
                // attached.
                this._shape._setAngle(extraAngle);
                this._shape._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(this._option, this._shape));
                result = new _BELROVANPointAttachmenInfo(pos, xDir, yDir, xDirF, yDirF);
            }

            // The swap state and signed placement values are kept so the layouter can tell which
            // edges were used.
            result.swapped = swapped;
            result.xposition = angleValueV;
            result.yposition = radiusValue;
            return result;
        }
    }
}
