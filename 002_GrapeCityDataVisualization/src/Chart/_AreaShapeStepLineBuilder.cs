/*
 * Builds a step line for one side of an area shape from a run of locations. It applies the same
 * filtering and cross-point handling as the spline path. Locations with a null or NaN coordinate
 * are dropped, and each cross point is added at its end unless it repeats the boundary point
 * already there. The line aspect chosen at construction becomes a step position string, which is
 * passed to the step line together with the axis-swap flag.
 */
#nullable enable

using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaShapeStepLineBuilder : IAreaShapeSegmentedLineBuilder
    {
        /// <summary>
        /// Fixed at construction and mapped to a step position on every build.
        /// </summary>
        private readonly LineAspect _lineAspect;
        private readonly bool _swapAxes;

        public _AreaShapeStepLineBuilder(LineAspect lineAspect, bool swapAxes)
        {
            _lineAspect = lineAspect;
            _swapAxes = swapAxes;
        }

        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, List<TLocation> points, IPoint? crossPoint1, IPoint? crossPoint2) where TLocation : class, IXyLocation
        {
            var localPoints = new
            {
                x = new List<double>(),
                y = new List<double>()
            };

            // No input locations yields an empty segmented line instead of a step line.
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

            // Taken before the cross points are added, so a value of zero means the kept lists are
            // empty and the equality checks below must not index them.
            double maxIndexOffset = Math.min(localPoints.x.Count, localPoints.y.Count);

            if (crossPoint1 != null)
            {
                if (maxIndexOffset <= 0 || (crossPoint1.x != localPoints.x[0] || crossPoint1.y != localPoints.y[0]))
                {
                    localPoints.x.unshift(crossPoint1.x);
                    localPoints.y.unshift(crossPoint1.y);
                }
            }

            if (crossPoint2 != null)
            {
                if (maxIndexOffset <= 0 || !(crossPoint2.x == localPoints.x[localPoints.x.Count - 1] && crossPoint2.y == localPoints.y[localPoints.y.Count - 1]))
                {
                    localPoints.x.push(crossPoint2.x);
                    localPoints.y.push(crossPoint2.y);
                }
            }

            // The step position is recomputed from the stored aspect on each call; the swap flag
            // is forwarded unchanged.
            return new _StepLine(localPoints.x, localPoints.y, toStepPosition(_lineAspect), _swapAxes);
        }

        /// <summary>
        /// StepLeft maps to "start" and StepRight maps to "end"; every other aspect value falls
        /// back to "middle".
        /// </summary>
        private string toStepPosition(LineAspect lineAspect)
        {
            if (lineAspect == LineAspect.StepLeft)
            {
                return "start";
            }
            else if (lineAspect == LineAspect.StepRight)
            {
                return "end";
            }
            else
            {
                return "middle";
            }
        }
    }
}
