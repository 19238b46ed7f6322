/*
 * Attaches a label to a bar point on a plot with swapped axes, at the vertical center of the bar
 * rectangle's left or right edge. _filter accepts only when the point's plot has swapped axes.
 * pointAttachmentInfo ignores its argument and works from the point view given at construction.
 */
using GrapeCity.DataVisualization.Components;
using GrapeCity.DataVisualization.Chart.Geometries;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSwappedFloatingBarCartesianPointAttachmentAgent<TPointView>: _PointAttachmentAgent where TPointView : ICartesianPointView,IRectangleView
    {
        private readonly TPointView _pointView;

        public _BelrovanSwappedFloatingBarCartesianPointAttachmentAgent(TPointView pointView)
        {
            _pointView = pointView;
        }

        public override bool _filter(IQueryInterface obj)
        {
            return _pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes();
        }

        public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _getPointInfo(_pointView);
        }

        protected PointAttachInfo _getPointInfo(TPointView pointView)
        {
            var b = _getRectangle(pointView);
            var p = DrawingFactory.buildPoint(0, 0);
            p.y = b.center.y;
            // When the y axis scale is reversed, the point sits on the left edge, and otherwise on
            // the right; a rectangle from x 40 to 100 with center y 30 gives (40, 30) or (100,
            // 30).
            if (pointView._getCartesianSeriesView()._getCartesianGroupView()._yAxisView()._scaleModel._getReversed())
            {
                p.x = b.left;
            }
            else
            {
                p.x = b.right;
            }

            var d = AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());
            return new PointAttachInfo(p, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), d.xDir, d.yDir);
        }
    }
}
