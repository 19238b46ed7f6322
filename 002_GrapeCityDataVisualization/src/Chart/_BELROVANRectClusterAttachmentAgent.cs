/*
 * Computes where a label attaches to a stacked rectangular bar cluster. The constructor stores the
 * cluster, the option and the shape, and installs the junction layouter on the shape once.
 * pointAttachmentInfo forwards the option's placements and angle type to _getPointInfo. That
 * method starts at the rectangle center and moves the point to the edges chosen by the x and y
 * placements. It rotates the shape when needed and returns info with horizontal and vertical base
 * axes plus the far direction of each axis.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    public class _BELROVANRectClusterAttachmentAgent : _PointAttachmentAgent
    {

        public override bool _filter(IQueryInterface obj)
        {
            // Only the type of the stored view decides; the argument is not consulted.
            return this._pointView is _StackBarCluster;
        }
        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _getPointInfo(this._pointView as IStackBarCluster, this._option.xPlacement, this._option.yPlacement, this._option.angle);
        }
        private readonly IStackClusterView _pointView;
        private readonly IGCESDataLabelOption _option;
        private readonly IRotatableLabelShapePrototype _shape;
        public _BELROVANRectClusterAttachmentAgent(IStackClusterView cluster, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            _pointView = cluster;
            _shape = shape;
            _option = option;
            _shape._setJunctionLayouter(new _BELROVANLabelJunctionLayouter(option, shape));
        }
        protected _PointAttachInfo _getPointInfo(IStackBarCluster view, DataLabelAxisPlacement xplacement, DataLabelAxisPlacement yplacement, DataLabelAngleType angleType)
        {
            var _plot = view._plotView();
            var pointRect = view._rectangle();
            // A hidden cluster yields null; its rectangle is read before this check.
            if (view._visible() == false)
            {
                return null;
            }
            var pointCoord = pointRect.center;
            var xvalue = _BelrovanClusterLabelUtility.xAxisPositionValue(view, xplacement);
            var yvalue = _BelrovanClusterLabelUtility.yAxisPositionValue(view, yplacement);
            var swapAxes = _plot._getSwapAxes();
            // Unswapped, x placement picks the right or left edge and y placement picks the top or
            // bottom. Swapped, x picks top or bottom and y picks right or left. With both set, for
            // example unswapped x 1 and y -1, the point lands at the right-bottom corner.
            if (xvalue != 0)
            {
                if (xvalue > 0)
                {
                    if (swapAxes)
                    {
                        pointCoord.y = pointRect.top;
                    }
                    else
                    {
                        pointCoord.x = pointRect.right;
                    }
                }
                else
                {
                    if (swapAxes)
                    {
                        pointCoord.y = pointRect.bottom;
                    }
                    else
                    {
                        pointCoord.x = pointRect.left;
                    }
                }
            }
            if (yvalue != 0)
            {
                if (yvalue > 0)
                {
                    if (swapAxes)
                    {
                        pointCoord.x = pointRect.right;
                    }
                    else
                    {
                        pointCoord.y = pointRect.top;
                    }
                }
                else
                {
                    if (swapAxes)
                    {
                        pointCoord.x = pointRect.left;
                    }
                    else
                    {
                        pointCoord.y = pointRect.bottom;
                    }
                }
            }
            // The shape is turned by -π/2 only for a non-horizontal angle type when exactly one of
            // parallel-to-Y and swapped axes holds. In every other case its angle is not set here.
            if (angleType != DataLabelAngleType.Horizontal)
            {
                // vertical/normal
                if (_BelrovanLabelUtility.xor(angleType == DataLabelAngleType.ParallelToY, swapAxes))
                {
                    _shape._setAngle(-TypeScript.Math.PI / 2);
                }
            }
            // v1 follows the x axis and v0 the y axis. They are horizontal and vertical unless the
            // axes are swapped, and each is reversed when the far direction of its axis is
            // negative.
            var v1 = _Vector2dFactory._buildHorizontalVector();
            var v0 = _Vector2dFactory._buildVerticalVector();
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
            return new _BELROVANPointAttachmenInfo(pointCoord, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), v1, v0)
            {
                swapped = swapAxes,
                xposition = xvalue,
                yposition = yvalue
            };
        }
    }
}
