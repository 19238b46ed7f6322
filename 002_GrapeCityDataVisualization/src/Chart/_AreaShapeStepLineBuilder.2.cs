/*
 * Builds a step-line outline for one piece of an area series. It drops points with a missing or
 * NaN coordinate and adds the two crossing points at the ends unless they coincide with the first
 * or last kept point. It then passes the coordinates, the step aspect as a name and the axis-swap
 * flag to _StepLine. Empty input yields an empty _SegmentedLine, and unlike the spline builder no
 * neighbouring points are looked up.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaShapeStepLineBuilder : IAreaShapeSegmentedLineBuilder
    {
        /// <summary>
        /// Step aspect fixed at construction and converted to its name on every build.
        /// </summary>
        private readonly LineAspect polylineType;
        /// <summary>
        /// Passed unchanged to each _StepLine built here.
        /// </summary>
        private readonly bool swapAxes;

        public _AreaShapeStepLineBuilder(LineAspect lineAspect, bool swapAxes)
        {
            this.polylineType = lineAspect;
            this.swapAxes = swapAxes;
        }

        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, List<TLocation> points, IPoint crossPoint1, IPoint crossPoint2) where TLocation : IXyLocation
        {
            if (points.Count <= 0)
            {
                return new _SegmentedLine(new List<List<double>>(), new List<List<double>>());
            }

            var pointsXs = new List<double>();
            var pointsYs = new List<double>();

            points.ForEach(p =>
            {
                var x = p._getX();
                var y = p._getY();
                if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                {
                    pointsXs.push(x.Value);
                    pointsYs.push(y.Value);
                }
            });

            // Counted before the cross points are added; when every point was filtered out, each
            // given cross point is added without comparison.
            double cycleLength = Math.min(pointsXs.Count, pointsYs.Count);
            if (crossPoint1 != null)
            {
                // Skipped when equal to the first kept point, so a crossing already at the start
                // is not doubled.
                if (cycleLength <= 0 || (cycleLength > 0 && (crossPoint1.x != pointsXs.get(0) || crossPoint1.y != pointsYs.get(0))))
                {
                    pointsXs.unshift(crossPoint1.x);
                    pointsYs.unshift(crossPoint1.y);
                }
            }
            if (crossPoint2 != null)
            {
                if (cycleLength <= 0 || (cycleLength > 0 && (crossPoint2.x != pointsXs.get(pointsXs.Count - 1) || crossPoint2.y != pointsYs.get(pointsYs.Count - 1))))
                {
                    pointsXs.push(crossPoint2.x);
                    pointsYs.push(crossPoint2.y);
                }
            }

            return new _StepLine(pointsXs, pointsYs, convertAspect(polylineType), swapAxes);
        }

        /// <summary>
        /// Maps the aspect to the name given to _StepLine; any value other than Horizontal or
        /// Vertical yields "Middle".
        /// </summary>
        private string convertAspect(LineAspect a)
        {
            if (a == LineAspect.Horizontal)
            {
                return "Horizontal";
            }
            if (a == LineAspect.Vertical)
            {
                return "Vertical";
            }
            return "Middle";
        }
    }
}
