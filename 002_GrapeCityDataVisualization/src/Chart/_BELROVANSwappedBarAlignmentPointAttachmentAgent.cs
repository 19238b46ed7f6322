/*
 * Computes where a data label attaches to a bar when the chart's axes are swapped. _filter accepts
 * only when the axis mode is neither polygonal nor radial and the point view reports swapped axes.
 * pointAttachmentInfo then turns the horizontal and vertical alignments fixed at construction into
 * a point on the bar's rectangle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANSwappedBarAlignmentPointAttachmentAgent : _PointAttachmentAgent
    {
        readonly SwapBarHAlign _hAlign;
        readonly VAlign _vAlign;
        readonly IBarXyCartesianPointView _barPointView;
        protected IBarXyCartesianPointView _pointView()
        {
            return _barPointView;
        }
        /// <summary>
        /// The argument is not used; the decision rests on the point view given to the constructor.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            var axisMode = _pointView()._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getAxisMode();
            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                return false;
            }
            return _pointView()._getSwapAxes();
        }
        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _getPointInfo(_pointView(), _hAlign, _vAlign);
        }
        public _BELROVANSwappedBarAlignmentPointAttachmentAgent(IBarXyCartesianPointView pointView, SwapBarHAlign hAlign, VAlign vAlign)
        {
            this._barPointView = pointView;
            this._hAlign = hAlign;
            this._vAlign = vAlign;
        }
        protected _PointAttachInfo _getPointInfo(IBarXyCartesianPointView pointView, SwapBarHAlign hAlign, VAlign vAlign)
        {
            var rectangle = _getRectangle(pointView);
            IPoint point = DrawingFactory.buildPoint(0, 0);

            // An unset horizontal alignment resolves to Right when the bar's sign matches a
            // non-reversed value axis, and to Left otherwise. A negative bar on a normal axis, or
            // a positive bar on a reversed axis, gets Left.
            if (hAlign == default)
            {
                hAlign = pointView._isPositive() == (pointView._getCartesianSeriesView()._getCartesianGroupView()._yAxisView()._scaleModel._getReversed() == false) ? SwapBarHAlign.Right : SwapBarHAlign.Left;
            }

            if (hAlign == SwapBarHAlign.Center)
            {
                point.x = rectangle.center.x;
            }
            else if (hAlign == SwapBarHAlign.Left)
            {
                point.x = rectangle.left;
            }
            else
            {
                // Right, and any value other than Center or Left, uses the right edge.
                point.x = rectangle.right;
            }

            if (vAlign == VAlign.Middle)
            {
                point.y = rectangle.center.y;
            }
            else if (vAlign == VAlign.Bottom)
            {
                point.y = rectangle.bottom;
            }
            else
            {
                // Top, and any other vertical value, uses the rectangle's top.
                point.y = rectangle.top;
            }
            // Direction vectors are horizontal and vertical, with the last vertical one reversed;
            // the bubble layouter reads yDir from this info to pick its candidate point.
            return new _PointAttachInfo(point, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector()._reverse());
        }
    }
}
