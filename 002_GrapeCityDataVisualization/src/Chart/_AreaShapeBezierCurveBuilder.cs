/*
 * Builds an area piece's outline as a Bézier curve. Locations with usable x and y are gathered in
 * order, and the two crossing points are added at the ends when they differ from the nearest data
 * point. The series area's neighbours of the first and last location go to _BezierCurve with the
 * coordinate lists.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class
        _AreaShapeBezierCurveBuilder : IAreaShapeSegmentedLineBuilder
    {
        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, List<TLocation> points, IPoint crossPoint1, IPoint crossPoint2)
            where TLocation : class, IXyLocation
        {
            if (points.Count <= 0)
                return new _SegmentedLine(new List<List<double>>(), new List<List<double>>());

            var xList = new List<double>();
            var yList = new List<double>();
            points.forEach(location =>
            {
                var x = location._getX();
                var y = location._getY();
                // Dropping a location with a null or NaN coordinate skips both values, so xList
                // and yList stay equal in length and aligned by index.
                if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                {
                    xList.push(x.Value);
                    yList.push(y.Value);
                }
            });

            double l = Math.min(xList.Count, yList.Count);

            // The l <= 0 test avoids reading from an empty list. With valid points (1,2) and
            // (3,4), crossPoint1 (0,0) gives x [0,1,3], while crossPoint1 (1,2) adds nothing.
            if (crossPoint1 != null && (l <= 0 || l > 0 && (crossPoint1.x != xList.get(0) || crossPoint1.y != yList.get(0))))
            {
                xList.unshift(crossPoint1.x);
                yList.unshift(crossPoint1.y);
            }

            // l still holds the count from before the unshift, so with no valid data crossPoint2
            // is appended without a comparison.
            if (crossPoint2 != null && (l <= 0 || l > 0 && (crossPoint2.x != xList.get(xList.Count - 1) || crossPoint2.y != yList.get(yList.Count - 1))))
            {
                xList.push(crossPoint2.x);
                yList.push(crossPoint2.y);
            }

            IPoint pre = null, next = null;
            if (points.Count > 0)
            {
                // Neighbours come from the raw first and last locations, valid or not, and toPoint
                // turns a missing or NaN neighbour into null.
                pre = this.toPoint(seriesAreaPiece._getSeriesArea()._getPrePoint(points.get(0), true));
                next = this.toPoint(seriesAreaPiece._getSeriesArea()._getNextPoint(points.get(points.Count - 1), true));
            }

            return new _BezierCurve(xList, yList, pre, next);
        }

        private IPoint toPoint(IXyLocation location)
        {
            if (location != null)
            {
                var x = location._getX();
                var y = location._getY();
                if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                {
                    return DrawingFactory.buildPoint(x.Value, y.Value);
                }
            }
            return null;
        }
    }
}
