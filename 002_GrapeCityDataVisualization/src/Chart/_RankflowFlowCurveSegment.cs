/*
 * Turns the rectangles of a rankflow flow segment's point views into one closed outline polygon
 * and hit-tests against it. The constructor builds the polygon once and stores it in _points, and
 * _contains tests points against that stored shape.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RankflowFlowCurveSegment : _BaseSeriesCurveSegment<ISeriesCurve<IRankflowNodeView, ILineAspectSeriesCurveSegment<IRankflowNodeView>>, IRankflowNodeView, ILineAspectSeriesCurveSegment<IRankflowNodeView>>, ILineAspectSeriesCurveSegment<IRankflowNodeView>
    {
        public _RankflowFlowCurveSegment(ISeriesCurve<IRankflowNodeView, ILineAspectSeriesCurveSegment<IRankflowNodeView>> owner, IReadOnlyList<IRankflowNodeView> pointViews, IStyle style) : base(owner, pointViews, style)
        {
            // Built once here; _contains reads this stored list instead of rebuilding the outline.
            _points = buildPolygonPointFormRealPoints();
        }

        private List<IPoint> buildPolygonPointFormRealPoints()
        {
            List<IPoint> topPoints = new List<IPoint>();
            List<IPoint> bottomPoints = new List<IPoint>();
            // With fewer than two locations nothing is collected, so the result is an empty list
            // and no closing point is added.
            if (_locations.Count > 1)
            {
                var list = _locations;
                foreach (var location in list)
                {
                    var locationValue = location._getX();
                    var rankValue = location._getY();
                    // Locations missing an x or y value, or without a rectangle, are skipped.
                    if ((locationValue != null) && (rankValue != null))
                    {
                        var rect = location._getRect();
                        if (rect != null)
                        {
                            var left = rect.left;
                            var right = rect.right;
                            var top = rect.top;
                            var bottom = rect.bottom;
                            topPoints.push(DrawingFactory.buildPoint(left, top));
                            topPoints.push(DrawingFactory.buildPoint(right, top));
                            bottomPoints.push(DrawingFactory.buildPoint(left, bottom));
                            bottomPoints.push(DrawingFactory.buildPoint(right, bottom));
                        }
                    }
                }
            }
            // Top corners run left to right and the bottom corners follow in reverse. For example,
            // rects (0..10, top 5, bottom 15) and (20..30, top 8, bottom 18) give
            // (0,5),(10,5),(20,8),(30,8),(30,18),(20,18),(10,15),(0,15).
            var points = topPoints.concat(bottomPoints.reverse());
            if (points.Count > 0)
            {
                // Repeats the first point so the ring is closed.
                points.push(points.get(0));
            }
            return points;
        }

        public override bool _contains(double x, double y)
        {
            return _GraphicsUtility._isPointInPolygon(DrawingFactory.buildPoint(x, y), _points) ? true : false;
        }
    }
}
