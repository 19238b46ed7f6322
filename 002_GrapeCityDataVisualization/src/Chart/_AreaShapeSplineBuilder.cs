/*
 * Turns a run of area-series locations into a spline curve for one side of an area shape. It keeps
 * only locations whose x and y are both present and not NaN, then adds the optional cross points
 * at the two ends. It also asks the owning series area for the neighbours just outside the run, so
 * the spline receives points beyond each end. An empty run yields an empty segmented line instead
 * of a spline.
 */
#nullable enable

using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _AreaShapeSplineBuilder : IAreaShapeSegmentedLineBuilder
    {
        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, List<TLocation> points, IPoint? crossPoint1, IPoint? crossPoint2) where TLocation : class, IXyLocation
        {
            // Holds the count of usable points found before any cross point is added; zero means
            // the coordinate lists are empty and must not be indexed.
            double maxIndexOffset = 0;

            var localPoints = new
            {
                x = new List<double>(),
                y = new List<double>()
            };

            // An empty input returns an empty segmented line with no segments, not a spline curve.
            if (points.Count <= 0)
            {
                List<List<double>> xzPoints = new List<List<double>>();
                List<List<double>> yzPoints = new List<List<double>>();
                return new _SegmentedLine(xzPoints, yzPoints);
            }

            points.forEach((point) =>
            {
                double? x = point._getX();
                double? y = point._getY();
                if (x != null && y != null && !isNaN(x) && !isNaN(y))
                {
                    localPoints.x.push(x.Value);
                    localPoints.y.push(y.Value);
                }
            }
            );

            maxIndexOffset = Math.min(localPoints.x.Count, localPoints.y.Count);

            if (crossPoint1 != null)
            {
                // crossPoint1 is prepended unless it exactly matches the first kept point; with
                // kept points (0,1),(1,2), a cross point (0,1) leaves the lists unchanged, while
                // (-1,0) makes x become [-1, 0, 1].
                if (maxIndexOffset <= 0 || (crossPoint1.x != localPoints.x[0] || crossPoint1.y != localPoints.y[0]))
                {
                    localPoints.x.unshift(crossPoint1.x);
                    localPoints.y.unshift(crossPoint1.y);
                }
            }

            if (crossPoint2 != null)
            {
                // The comparison uses the current last entry; when no points were kept,
                // maxIndexOffset is still zero, so crossPoint2 is appended without comparing, even
                // if crossPoint1 was just added.
                if (maxIndexOffset <= 0 || !(crossPoint2.x == localPoints.x[localPoints.x.Count - 1] && crossPoint2.y == localPoints.y[localPoints.y.Count - 1]))
                {
                    localPoints.x.push(crossPoint2.x);
                    localPoints.y.push(crossPoint2.y);
                }
            }

            IPoint? xEndTangent = null;
            IPoint? yEndTangent = null;
            if (points.Count > 0)
            {
                TLocation startPoint = points[0];
                // Neighbours are looked up non-cyclically from the first and last input locations,
                // not from the filtered lists, and either result can come back null and is then
                // passed to the spline as null.
                xEndTangent = getPoint(seriesAreaPiece._getSeriesArea()._getPrePoint(startPoint, cyclic: false));
                TLocation endPoint = points[points.Count - 1];
                yEndTangent = getPoint(seriesAreaPiece._getSeriesArea()._getNextPoint(endPoint, cyclic: false));
            }
            return new _SplineCurve(localPoints.x, localPoints.y, xEndTangent, yEndTangent);
        }

        /// <summary>
        /// Converts a neighbour location into a drawing point, returning null when the location is
        /// missing or either coordinate is null or NaN.
        /// </summary>
        private IPoint? getPoint(IXyLocation? xyLocation)
        {
            if (xyLocation != null)
            {
                double?
                x = xyLocation._getX(),
                y = xyLocation._getY();
                if (x != null && y != null && !isNaN(x) && !isNaN(y))
                {
                    return DrawingFactory.buildPoint(x.Value, y.Value);
                }
            }
            return null;
        }
    }
}
