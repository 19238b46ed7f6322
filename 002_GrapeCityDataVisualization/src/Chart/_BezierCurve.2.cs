/*
 * Turns a series of points into a smooth path made of cubic Bezier pieces, one for each pair of
 * consecutive points, and flattens those pieces into sampled coordinates. The constructor must
 * call computeCoefficients before getSegments, because getSegments reads one control-point entry
 * per pair from the list computeCoefficients returns. Sampled points go both into the flat _xs/_ys
 * lists and into per-pair segment lists. The segment accessors hand those lists out as the stored
 * field references. Optional outside neighbors shape the tangents at the two ends.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BezierCurve : ICubicBezierCurve, IPolyline, ISegmentedLine
    {
        /// <summary>
        /// Optional neighbors beyond the series ends. When they are null, the first and last points
        /// take their tangent from the opposite end of the series instead.
        /// </summary>
        private readonly IPoint firstPoint;
        private readonly IPoint lastPoint;

        /// <summary>
        /// Holds one list per consecutive pair of origin points. Each list starts at the pair's
        /// first point and ends at its second, so adjacent lists share an endpoint.
        /// </summary>
        private readonly List<List<double>> segmentXs;

        private readonly List<List<double>> segmentYs;

        public _BezierCurve(List<double> originXs, List<double> originYs, IPoint prePoint = null,
            IPoint nextPoint = null)
        {
            _originXs = originXs;
            _originYs = originYs;
            _xs = new List<double>();
            _ys = new List<double>();
            // 0.05 scaled by the point count gives the t increment used inside every piece. With 4
            // points it is about 0.2, so t runs roughly 0.2, 0.4, 0.6, 0.8. From 20 points on it
            // reaches 1, and only the endpoints remain.
            double step = 0.05f;

            segmentXs = new List<List<double>>();
            segmentYs = new List<List<double>>();

            firstPoint = prePoint;
            lastPoint = nextPoint;

            _controlPoints = computeCoefficients(_originXs, _originYs, firstPoint, lastPoint);
            double count = Math.max(_originXs.Count, _originYs.Count) * step;

            getSegments(_originXs, _originYs, _xs, _ys, segmentXs, segmentYs, _controlPoints, count);
        }

        public List<double> _originXs { get; private set; }

        public List<double> _originYs { get; private set; }

        /// <summary>
        /// Entry k holds the two inner control points of the piece from point k to point k+1,
        /// stored as x1, y1, x2, y2.
        /// </summary>
        public List<List<double>> _controlPoints { get; private set; }

        /// <summary>
        /// The flat sampled path: the first origin point, then each piece's kept samples and its
        /// end point, so shared endpoints appear only once.
        /// </summary>
        public List<double> _xs { get; private set; }

        public List<double> _ys { get; private set; }

        public List<List<double>> _getSegmentXs()
        {
            return segmentXs;
        }

        public List<List<double>> _getSegmentYs()
        {
            return segmentYs;
        }

        /// <summary>
        /// Equals the number of point pairs, which is one less than the point count, and 0 for
        /// fewer than two points.
        /// </summary>
        public double _getSegmentCount()
        {
            return Math.max(segmentXs.Count, segmentYs.Count);
        }

        /// <summary>
        /// Each stored segment holds at least its two endpoints, so this can only be true when no
        /// segment was built.
        /// </summary>
        public bool _isEmpty()
        {
            return segmentXs.every(seg => seg.Count <= 0) && segmentYs.every(seg => seg.Count <= 0);
        }

        /// <summary>
        /// Computes a front and a back control point for every point, both on a line through that
        /// point. It then pairs the back point of one point with the front point of the next,
        /// giving n-1 entries for n points. Neighbors wrap around modulo n unless prePoint or
        /// nextPoint replaces them at the ends.
        /// </summary>
        private List<List<double>> computeCoefficients(List<double> xs, List<double> ys, IPoint prePoint = null, IPoint nextPoint = null)
        {
            List<List<double>> controlPoints = new List<List<double>>();
            double tension = 0.4f;
            double n = Math.max(xs.Count, ys.Count);
            double lastControlPointX = 0;
            double lastControlPointY = 0;

            for (int i = 0; i < n; i++)
            {
                double curX = xs.get(i);
                double curY = ys.get(i);
                double prevX = xs.get((i + n - 1) % n);
                double prevY = ys.get((i + n - 1) % n);
                double nextX = xs.get((i + 1) % n);
                double nextY = ys.get((i + 1) % n);

                if (i == 0 && prePoint != null)
                {
                    prevX = prePoint.x;
                    prevY = prePoint.y;
                }

                if (i == n - 1 && nextPoint != null)
                {
                    nextX = nextPoint.x;
                    nextY = nextPoint.y;
                }

                double midPrevX = (curX + prevX) / 2;
                double midPrevY = (curY + prevY) / 2;
                double midNextX = (curX + nextX) / 2;
                double midNextY = (curY + nextY) / 2;

                double prevDistance = Math.sqrt(Math.pow(curX - prevX, 2) + Math.pow(curY - prevY, 2));
                double nextDistance = Math.sqrt(Math.pow(curX - nextX, 2) + Math.pow(curY - nextY, 2));
                // Measures where the current point sits between its neighbors by distance. The
                // anchor splits the line between the two midpoints in that same proportion.
                double ratio = prevDistance / (prevDistance + nextDistance);

                double anchorX = midPrevX + (midNextX - midPrevX) * ratio;
                double anchorY = midPrevY + (midNextY - midPrevY) * ratio;

                // anchorX + (curX - anchorX) reduces to curX. Each control point is therefore the
                // current point shifted by 0.4 times its midpoint's offset from the anchor, which
                // keeps the front, current and back points collinear.
                double frontControlPointX = anchorX + (curX - anchorX) + (midPrevX - anchorX) * tension;
                double frontControlPointY = anchorY + (curY - anchorY) + (midPrevY - anchorY) * tension;
                double backControlPointX = anchorX + (curX - anchorX) + (midNextX - anchorX) * tension;
                double backControlPointY = anchorY + (curY - anchorY) + (midNextY - anchorY) * tension;

                // The ratio of front to back handle length, kept through the clamping below.
                double switchRadio = Math.sqrt(Math.pow(curX - frontControlPointX, 2) +
                                               Math.pow(curY - frontControlPointY, 2)) /
                                     Math.sqrt(Math.pow(curX - backControlPointX, 2) +
                                               Math.pow(curY - backControlPointY, 2));

                // Clamps the front handle into the box between the current and previous points. It
                // then rebuilds the back handle as the mirror of the front through the current
                // point, scaled by 1/switchRadio, and clamps it into the box toward the next
                // point. Finally it mirrors the back handle again to get the front, so the handles
                // stay collinear and within the neighbors' coordinate range. This is skipped when
                // the ratio is NaN or zero.
                if (!double.IsNaN(switchRadio) && switchRadio != 0)
                {
                    frontControlPointX = handleCoefficientRange(frontControlPointX, curX, prevX);
                    frontControlPointY = handleCoefficientRange(frontControlPointY, curY, prevY);
                    backControlPointX = curX + (curX - frontControlPointX) / switchRadio;
                    backControlPointY = curY + (curY - frontControlPointY) / switchRadio;
                    backControlPointX = handleCoefficientRange(backControlPointX, curX, nextX);
                    backControlPointY = handleCoefficientRange(backControlPointY, curY, nextY);
                    frontControlPointX = curX - (backControlPointX - curX) * switchRadio;
                    frontControlPointY = curY - (backControlPointY - curY) * switchRadio;
                }

                // The first point has no earlier piece, so it only seeds lastControlPoint. Each
                // later point closes the piece that ends at it.
                if (i != 0)
                {
                    controlPoints.push(new List<double>() { lastControlPointX, lastControlPointY, frontControlPointX, frontControlPointY });
                }
                lastControlPointX = backControlPointX;
                lastControlPointY = backControlPointY;
            }
            return controlPoints;
        }

        /// <summary>
        /// Clamps target into [min(cur, neighbor), max(cur, neighbor)]. For example, target 7 with
        /// cur 2 and neighbor 5 returns 5.
        /// </summary>
        private double handleCoefficientRange(double target, double cur, double neighbor)
        {
            double t = Math.min(cur, neighbor);
            double t1 = Math.max(cur, neighbor);
            if (target > t1)
            {
                target = t1;
            }
            if (target < t)
            {
                target = t;
            }
            return target;
        }

        private void getSegments(List<double> originXs, List<double> originYs, List<double> xs, List<double> ys, List<List<double>> segmentXs, List<List<double>> segmentYs, List<List<double>> controlPoints, double count)
        {
            // Guards against empty input, since the originXs[0] read below would otherwise throw.
            if (originXs.Count <= 0 && originYs.Count <= 0)
            {
                return;
            }

            double n = Math.max(originXs.Count, originYs.Count) - 1;
            List<double> segX = new List<double>();
            List<double> segY = new List<double>();
            // The first origin point seeds both the flat path and the first segment. With a single
            // point the loop below does not run, so no segment is stored.
            xs.push(originXs[0]);
            ys.push(originYs[0]);
            segX.push(originXs[0]);
            segY.push(originYs[0]);

            for (int i = 0; i < n; i++)
            {
                double startX = originXs[i];
                double endX = originXs[i + 1];
                double startY = originYs[i];
                double endY = originYs[i + 1];

                double controlPoint1X = controlPoints[i][0];
                double controlPoint2X = controlPoints[i][2];

                double controlPoint1Y = controlPoints[i][1];
                double controlPoint2Y = controlPoints[i][3];

                double lastX = startX;
                double lastY = startY;

                // Samples only strictly between t = 0 and 1. The endpoints are added explicitly
                // outside this loop.
                for (double step = count; step < 1; step += count)
                {
                    double stepX = getCurvePoint(step, startX, controlPoint1X, controlPoint2X, endX);
                    double stepY = getCurvePoint(step, startY, controlPoint1Y, controlPoint2Y, endY);

                    // A sample is kept only when it moves at least 1 unit in x or y from the last
                    // kept point, so crowded samples on short pieces are dropped.
                    if (Math.abs(lastX - stepX) >= 1 || Math.abs(lastY - stepY) >= 1)
                    {

                        segX.push(stepX);
                        segY.push(stepY);

                        xs.push(stepX);
                        ys.push(stepY);

                        lastX = stepX;
                        lastY = stepY;
                    }
                }
                // Closing with the exact end point keeps pieces joined even when the last samples
                // were dropped.
                segX.push(endX);
                segmentXs.push(segX);

                segY.push(endY);
                segmentYs.push(segY);

                xs.push(endX);
                ys.push(endY);

                // The next segment starts from this end point, which repeats it across the two
                // segment lists but not in xs/ys.
                segX = new List<double>();
                segY = new List<double>();
                segX.push(endX);
                segY.push(endY);
            }
        }

        /// <summary>
        /// Evaluates a cubic Bezier in Bernstein form. At t = 0.5 it gives 0.125*start + 0.375*c1 +
        /// 0.375*c2 + 0.125*end.
        /// </summary>
        private double getCurvePoint(double t, double startPoint, double controlPoint1, double controlPoint2, double endPoint)
        {
            return Math.pow(1 - t, 3) * startPoint + 3 * Math.pow(1 - t, 2) * t * controlPoint1 +
                   3 * (1 - t) * Math.pow(t, 2) * controlPoint2 + Math.pow(t, 3) * endPoint;
        }
    }
}
