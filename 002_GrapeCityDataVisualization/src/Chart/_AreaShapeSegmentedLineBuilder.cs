/*
 * Builds an area piece's outline as straight segments between consecutive points. Usable x and y
 * values are collected, crossing points are added at the ends when they differ from the adjacent
 * data point, and each neighbouring pair becomes one two-element segment in parallel x and y
 * lists.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class
        _AreaShapeSegmentedLineBuilder : IAreaShapeSegmentedLineBuilder
    {
        public ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, List<TLocation> points, IPoint crossPoint1, IPoint crossPoint2)
            where TLocation : class,IXyLocation
        {
            if (points.Count <= 0)
                return new _SegmentedLine(new List<List<double>>(), new List<List<double>>());

            List<double> xList, yList;
            xList = new List<double>();
            yList = new List<double>();
            points.forEach(location =>
            {
                double? x = location._getX();
                double? y = location._getY();
                if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                {
                    xList.push(x.Value);
                    yList.push(y.Value);
                }
            });

            // Counts valid points before the crossing points are added, so the index reads below
            // only happen on a non-empty list.
            double l = Math.min(xList.Count, yList.Count);

            if (crossPoint1 != null && (l <= 0 || l > 0 && (crossPoint1.x != xList.get(0) || crossPoint1.y != yList.get(0))))
            {
                xList.unshift(crossPoint1.x);
                yList.unshift(crossPoint1.y);
            }

            if (crossPoint2 != null && (l <= 0 || l > 0 && (crossPoint2.x != xList.get(xList.Count - 1) || crossPoint2.y != yList.get(yList.Count - 1))))
            {
                xList.push(crossPoint2.x);
                yList.push(crossPoint2.y);
            }

            // Recounted after the crossing points are added, so segments join them to the data.
            l = Math.min(xList.Count, yList.Count);

            List<List<double>> xAxis = new List<List<double>>();
            List<List<double>> yAxis = new List<List<double>>();

            // n points give n - 1 segments. For example, x [0,1,3] yields [[0,1],[1,3]].
            for (var i = 0; i < l - 1; i += 1)
            {
                xAxis.push(new List<double>() { xList.get(i), xList.get(i + 1) });
                yAxis.push(new List<double>() { yList.get(i), yList.get(i + 1) });
            }

            // A lone point yields no pairs, so the one-element lists themselves, not copies,
            // become a single segment. With no points at all, both outputs stay empty.
            if (xAxis.Count == 0 && yAxis.Count == 0 && xList.Count == 1 && yList.Count == 1)
            {
                xAxis.push(xList);
                yAxis.push(yList);
            }

            return new _SegmentedLine(xAxis, yAxis);
        }
    }
}
