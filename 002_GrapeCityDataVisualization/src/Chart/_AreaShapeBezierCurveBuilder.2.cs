/*
 * Builds a Bezier curve outline for one piece of an area series. Points with a missing or NaN
 * coordinate are dropped, and the optional crossing points are added at the start and end unless
 * they repeat the current end point. The points just before and after the piece in the series area
 * become the curve's neighbour points. An empty input list yields an empty _SegmentedLine rather
 * than a curve.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaShapeBezierCurveBuilder : IAreaShapeSegmentedLineBuilder
    {
        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(
            ISeriesAreaPiece seriesAreaPiece,
            List<TLocation> points,
            IPoint crossPoint1,
            IPoint crossPoint2
            ) where TLocation : IXyLocation
        {
            // The neighbour lookup below indexes points[0], so an empty list must return early
            // with an empty segmented line.
            if (points.Count <= 0)
            {
                return new _SegmentedLine(new List<List<double>>(), new List<List<double>>());
            }

            // X and Y live in parallel lists; a point enters both or neither, so index i names the
            // same point in each.
            List<double> ptX = new List<double>();
            List<double> ptY = new List<double>();
            points.ForEach(p => {
                var x = p._getX();
                var y = p._getY();

                if (x != null && y != null)
                {
                    if (!Double.IsNaN(x.Value) && !Double.IsNaN(y.Value))
                    {
                        ptX.push(x.Value);
                        ptY.push(y.Value);
                    }
                }
            });

            // When no point survived the filter, the short-circuit skips indexing ptX[0] and the
            // crossing point is added unconditionally.
            var pointCount = System.Math.Min(ptX.Count, ptY.Count);

            if (crossPoint1 != null)
            {
                if (pointCount <= 0 ||
                    (pointCount > 0 &&
                        (crossPoint1.x != ptX[0] ||
                        crossPoint1.y != ptY[0])))
                {
                    ptX.unshift(crossPoint1.x);
                    ptY.unshift(crossPoint1.y);
                }
            }

            // crossPoint1 goes to the front, so the last element is still the last valid point;
            // with no valid points, crossPoint2 is appended even if it equals crossPoint1.
            if (crossPoint2 != null)
            {
                if (pointCount <= 0 ||
                    (pointCount > 0 &&
                        (crossPoint2.x != ptX[ptX.Count - 1] ||
                        crossPoint2.y != ptY[ptY.Count - 1])))
                {
                    ptX.push(crossPoint2.x);
                    ptY.push(crossPoint2.y);
                }
            }

            IPoint prePoint = null;
            IPoint nextPoint = null;

            if (points.Count > 0)
            {
                // Neighbours come from the original first and last input points, not from the
                // filtered list or the crossing points.
                prePoint = this._toPoint(seriesAreaPiece._getSeriesArea()._getPrePoint(points[0], true));
                nextPoint = this._toPoint(seriesAreaPiece._getSeriesArea()._getNextPoint(points[points.Count - 1], true));
            }

            return new _BezierCurve(
                ptX, ptY,
                prePoint,
                nextPoint
                );
        }

        /// <summary>
        /// Returns null when the location is null or either coordinate is null or NaN, so an
        /// unusable neighbour reaches the curve as null.
        /// </summary>
        private IPoint _toPoint(IXyLocation location)
        {
            if (location != null)
            {
                var x = location._getX();
                var y = location._getY();

                if (x != null && y != null)
                {
                    if (!Double.IsNaN(x.Value) && !Double.IsNaN(y.Value))
                    {
                        return DrawingFactory.buildPoint(x.Value, y.Value);
                    }
                }
            }

            return null;
        }
    }
}
