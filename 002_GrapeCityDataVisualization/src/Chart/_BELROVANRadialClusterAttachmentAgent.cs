/*
 * Computes where a label attaches to a stacked radial bar cluster and which directions it uses.
 * The constructor stores the cluster view, the option and the label shape. pointAttachmentInfo
 * passes the option's x and y placements and angle type to _getPointInfo. That method picks an
 * angle and a radial distance inside the sector, resolves the point on the cluster and builds the
 * axis direction vectors. It also sets the shape's angle and junction layouter. Swapped axes
 * exchange the roles of angle and radius throughout.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    public class _BELROVANRadialClusterAttachmentAgent : _PointAttachmentAgent
    {
        public override bool _filter(IQueryInterface obj)
        {
            // The check ignores the argument and only tests the type of the stored view.
            return _pointView is _StackRadialBarCluster;
        }
        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _getPointInfo(_pointView as IStackRadialBarCluster, _option.xPlacement, _option.yPlacement, _option.angle);
        }
        private readonly IStackClusterView _pointView;
        private readonly IGCESDataLabelOption _option;
        private readonly IRotatableLabelShapePrototype _shape;
        public _BELROVANRadialClusterAttachmentAgent(IStackClusterView pointView, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            _pointView = pointView;
            _option = option;
            _shape = shape;
        }

        private bool _getSwapAxes(IPlotView _plot)
        {
            if (_plot is ICartesianPlotView)
            {
                // Only cartesian plot views can report swapped axes; any other plot view counts as
                // unswapped.
                return (_plot as ICartesianPlotView)._getSwapAxes();
            }
            return false;
        }
        protected _PointAttachInfo _getPointInfo(IStackRadialBarCluster view, DataLabelAxisPlacement xplacement, DataLabelAxisPlacement yplacement, DataLabelAngleType angleType)
        {
            var _plot = view._plotView();
            // A hidden cluster gets no attachment point.
            if (view._visible() == false)
            {
                return null;
            }
            // The default anchor is the middle of the sector. For example, start angle 0, sweep
            // π/2, radius 100 and inner radius 40 give angle π/4 and distance 70.
            var angle = view._startAngle() + view._sweep() / 2.0;
            var info = (_BELROVANPointAttachmenInfo)null;

            var dist = (view._radius() + view._innerRadius()) / 2;
            var swapAxes = this._getSwapAxes(_plot);
            var xvalue = _BelrovanClusterLabelUtility.xAxisPositionValue(view, xplacement);
            var yvalue = _BelrovanClusterLabelUtility.yAxisPositionValue(view, yplacement);
            // With unswapped axes, a nonzero x value moves along the radius: positive goes to the
            // outer radius and negative to the inner radius. With swapped axes it moves along the
            // arc: positive goes to the sweep end and negative to the start. Zero keeps the
            // middle.
            if (xvalue != 0)
            {
                if (xvalue > 0)
                {
                    if (swapAxes)
                    {
                        angle = view._startAngle() + view._sweep();
                    }
                    else
                    {
                        dist = view._radius();
                    }
                }
                else
                {
                    if (swapAxes)
                    {
                        angle = view._startAngle();
                    }
                    else
                    {
                        dist = view._innerRadius();
                    }
                }
            }
            // The y value works the other way round, so x and y together can pick a corner of the
            // sector. For example, unswapped x 1 and y 1 give the outer radius at the sweep end.
            if (yvalue != 0)
            {
                if (yvalue > 0)
                {
                    if (swapAxes)
                    {
                        dist = view._radius();
                    }
                    else
                    {
                        angle = view._startAngle() + view._sweep();
                    }
                }
                else
                {
                    if (swapAxes)
                    {
                        dist = view._innerRadius();
                    }
                    else
                    {
                        angle = view._startAngle();
                    }
                }
            }
            var pointCoord = view._getPointCoordOnStackRadialBarCluster(angle, dist);
            // If the cluster cannot resolve a coordinate for this angle and distance, no info is
            // returned.
            if (pointCoord == null)
            {
                return null;
            }

            // v1 starts as the radial direction and v0 as the tangent 90 degrees ahead. Swapping
            // axes exchanges them, and each is reversed when the far direction of its axis is
            // negative.
            var v1 = _Vector2dFactory._buildVector(TypeScript.Math.cos(angle), TypeScript.Math.sin(angle));
            var v0 = _Vector2dFactory._buildVector(TypeScript.Math.cos(angle + TypeScript.Math.PI / 2), TypeScript.Math.sin(angle + TypeScript.Math.PI / 2));
            if (swapAxes)
            {
                var vTemp = v0;
                v0 = v1;
                v1 = vTemp;
            }
            if (_BelrovanClusterLabelUtility.xAxisFarDirection(view) < 0)
            {
                v1 = v1._reverse();
            }
            if (_BelrovanClusterLabelUtility.yAxisFarDirection(view) < 0)
            {
                v0 = v0._reverse();
            }
            if (angleType == DataLabelAngleType.Horizontal)
            {
                // The junction layouter is replaced on every call and chosen by angle type, so the
                // shape always carries the layouter of the latest computation.
                _shape._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(_option, _shape));
                info = new _BELROVANPointAttachmenInfo(pointCoord, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), v1, v0);
                info.radialAngle = angle;
            }
            else
            {
                var vNormal = _Vector2dFactory._buildVector(TypeScript.Math.cos(angle), TypeScript.Math.sin(angle));
                var vTangent = _Vector2dFactory._buildVector(TypeScript.Math.cos(angle - TypeScript.Math.PI / 2), TypeScript.Math.sin(angle - TypeScript.Math.PI / 2));
                var vNormalAngle = vNormal._angle(_Vector2dFactory._buildHorizontalVector());
                var deltaAngle = 0.0;
                // The rotation offset is -π/2 when exactly one of parallel-to-Y and swapped axes
                // holds. Then π is added if the cosine of the normal's angle plus the offset is
                // negative, so that cosine is never left negative.
                if (_BelrovanLabelUtility.xor(angleType == DataLabelAngleType.ParallelToY, swapAxes))
                {
                    deltaAngle += -TypeScript.Math.PI / 2;
                }
                if (TypeScript.Math.cos(vNormalAngle + deltaAngle) < 0)
                {
                    deltaAngle += TypeScript.Math.PI;
                }
                _shape._setAngle(deltaAngle);
                _shape._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(_option, _shape));
                info = new _BELROVANPointAttachmenInfo(pointCoord, vNormal, vTangent, v1, v0);
            }
            info.swapped = swapAxes;
            info.xposition = xvalue;
            info.yposition = yvalue;
            return info;
        }
    }
}
