/*
 * Splits one piece of an area series into two-point segments. Valid points, meaning both
 * coordinates present and not NaN, and the optional crossing points are gathered into parallel X
 * and Y lists. Each consecutive pair then becomes one X pair in outsideGaps and the matching Y
 * pair in insideGaps. A lone point becomes one single-element segment, and an empty result stays
 * empty.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaShapeSegmentedLineBuilder : IAreaShapeSegmentedLineBuilder
    {
        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(
            ISeriesAreaPiece seriesAreaPiece,
            List<TLocation> points,
            IPoint crossPoint1,
            IPoint crossPoint2) where TLocation : IXyLocation
        {
            // No input points means no segments, so both segment lists come back empty.
            if (points.Count <= 0)
            {
                return new _SegmentedLine(new List<List<double>> ( ), new List<List<double>> ( ) );
            }

            var outsidePointNX = new List<double>();
            var outsidePointNY = new List<double>();
           
            points.ForEach(p => {
                var x = p._getX();
                var y = p._getY();

                if (x != null && y != null)
                {
                    if (!Double.IsNaN(x.Value) && !Double.IsNaN(y.Value))
                    {
                        outsidePointNX.push(x.Value);
                        outsidePointNY.push(y.Value);
                    }
                }
            });

            // This first count only guards the end-point comparisons; when it is zero the indexing
            // is skipped and any crossing point is added directly.
            double pointCount = System.Math.Min(outsidePointNX.Count, outsidePointNY.Count);
            if (crossPoint1 != null)
            {
                if (pointCount <= 0 ||
                    (pointCount > 0 &&
                        (crossPoint1.x != outsidePointNX[0] ||
                        crossPoint1.y != outsidePointNY[0])))
                {
                    outsidePointNX.unshift(crossPoint1.x);
                    outsidePointNY.unshift(crossPoint1.y);
                }
            }
            if (crossPoint2 != null)
            {
                if (pointCount <= 0 ||
                    (pointCount > 0 &&
                        (crossPoint2.x != outsidePointNX[outsidePointNX.Count - 1] ||
                        crossPoint2.y != outsidePointNY[outsidePointNY.Count - 1])))
                {
                    outsidePointNX.push(crossPoint2.x);
                    outsidePointNY.push(crossPoint2.y);
                }
            }

            // Recounted because the crossing points may have lengthened both lists by up to two
            // entries.
            pointCount = System.Math.Min(outsidePointNX.Count, outsidePointNY.Count);

            var insideGaps = new List<List<double>>();
            var outsideGaps = new List<List<double>>();
            // For points (0,1), (2,3), (4,5) this gives outsideGaps [[0,2],[2,4]] and insideGaps
            // [[1,3],[3,5]], one entry per pair of neighbours.
            for (var i = 0; i < pointCount - 1; i++)
            {
                outsideGaps.push(new List<double> ( ) { outsidePointNX[i], outsidePointNX[i + 1] });
                insideGaps.push(new List<double> ( ) { outsidePointNY[i], outsidePointNY[i + 1] });
            }
            // With exactly one point the loop yields nothing, so the one-element lists themselves
            // become a single segment; with zero points both lists stay empty.
            if (outsideGaps.Count == 0)
            {
                if (insideGaps.Count == 0 && outsidePointNX.Count == 1 && outsidePointNY.Count == 1)
                {
                    outsideGaps.push(outsidePointNX);
                    insideGaps.push(outsidePointNY);
                }
            }

            return new _SegmentedLine(outsideGaps, insideGaps);
        }


    }
}
