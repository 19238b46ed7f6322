/*
 * Turns a sequence of data points into a smooth curve made of cubic Bezier pieces, one between
 * each pair of neighbouring points, and samples it into coordinate lists. The constructor first
 * derives two control points per piece from each point's neighbours, optionally using an outside
 * point before the first and after the last. It then walks each piece at a fixed step to collect
 * samples. Results are exposed both as one continuous x/y list and as per-piece lists whose ends
 * repeat the shared data points. All work happens once in the constructor, and later calls only
 * read the stored lists.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BezierCurve : ICubicBezierCurve, IPolyline, ISegmentedLine
    {
        /// <summary>
        /// Optional points outside the data. They replace the wrapped-around neighbour when shaping
        /// the controls of the first and last point.
        /// </summary>
        readonly IPoint prevPoint;

        readonly IPoint nextPoint;

        /// <summary>
        /// One list per piece, running from its start data point through the kept samples to its
        /// end data point.
        /// </summary>
        readonly List<List<double>> segmentXs;

        readonly List<List<double>> segmentYs;

        private List<double> originXValues;

        private List<double> originYValues;

        private List<List<double>> controlPointList;

        private List<double> xValues;

        private List<double> yValues;

        public _BezierCurve(List<double> originXs, List<double> originYs, IPoint prePoint = null, IPoint nextPoint = null)
        {
            this._originXs = originXs;

            this._originYs = originYs;

            this.prevPoint = prePoint;

            this.nextPoint = nextPoint;

            // Control points must exist before BuildCurve runs, because it reads them by piece
            // index.
            this._controlPoints = this.CalculateControlPoints(this._originXs, this._originYs, this.prevPoint, this.nextPoint);

            this._xs = new List<double>();

            this._ys = new List<double>();

            this.segmentXs = new List<List<double>>();

            this.segmentYs = new List<List<double>>();

            var tolerance = 1.2;

            // The sample step is the reciprocal of 1.2 times the point count. With 5 points it is
            // 1/6, so each piece is sampled at about 1/6, 2/6 and so on, below 1, before thinning.
            var maxPointCount = Math.min(this._originXs.Count, this._originYs.Count) * tolerance;

            this.BuildCurve(this._originXs, this._originYs, this._xs, this._ys, this.segmentXs, this.segmentYs, this._controlPoints, 1 / maxPointCount);
        }

        public List<double> _originXs
        {
            get
            {
                return this.originXValues;
            }

            private set
            {
                this.originXValues = value;
            }
        }

        public List<double> _originYs
        {
            get
            {
                return this.originYValues;
            }

            private set
            {
                this.originYValues = value;
            }
        }

        public List<List<double>> _controlPoints
        {
            get
            {
                return this.controlPointList;
            }

            private set
            {
                this.controlPointList = value;
            }
        }

        public List<double> _xs
        {
            get
            {
                return this.xValues;
            }

            private set
            {
                this.xValues = value;
            }
        }

        public List<double> _ys
        {
            get
            {
                return this.yValues;
            }

            private set
            {
                this.yValues = value;
            }
        }

        public List<List<double>> _getSegmentXs()
        {
            return this.segmentXs;
        }

        public List<List<double>> _getSegmentYs()
        {
            return this.segmentYs;
        }

        /// <summary>
        /// Pieces are counted as the shorter of the two lists, and the count is returned as a
        /// double.
        /// </summary>
        public double _getSegmentCount()
        {
            var count = Math.min(this.segmentXs.Count, this.segmentYs.Count);

            return count;
        }

        /// <summary>
        /// Each piece built here holds at least its two end points, so any built piece makes this
        /// false.
        /// </summary>
        public bool _isEmpty()
        {
            var segXsEmpty = TypeScript.ArrayExtension.every(this.segmentXs, points => !(points.Count > 0));

            var segYsEmpty = TypeScript.ArrayExtension.every(this.segmentYs, points => !(points.Count > 0));

            var isEmpty = segXsEmpty & segYsEmpty;

            return isEmpty;
        }

        private List<List<double>> CalculateControlPoints(List<double> xs, List<double> ys, IPoint prePoint = null, IPoint nextPoint = null)
        {
            var controlPoints = new List<List<double>>();

            var unit = 0.2;

            var originCount = Math.min(xs.Count, ys.Count);

            double lastControlX = 0;

            double lastControlY = 0;

            double preControlX = 0;

            double preControlY = 0;

            for (var t = 0; t < originCount; t++)
            {
                var originX = ArrayExtension.@get(xs, t);

                var originY = ArrayExtension.@get(ys, t);

                // Neighbours wrap around the list. Without prePoint, the first point's previous
                // neighbour is the last point; without nextPoint, the last point's next neighbour
                // is the first point.
                var originPrevX = ArrayExtension.@get(xs, (t + originCount - 1) % originCount);

                var originPrevY = ArrayExtension.@get(ys, (t + originCount - 1) % originCount);

                var originNextX = ArrayExtension.@get(xs, (t + 1) % originCount);

                var originNextY = ArrayExtension.@get(ys, (t + 1) % originCount);

                if (t == 0)
                {
                    if (prePoint != null)
                    {
                        originPrevX = prePoint.x;

                        originPrevY = prePoint.y;
                    }
                }

                if (t == originCount - 1)
                {
                    if (nextPoint != null)
                    {
                        originNextX = nextPoint.x;

                        originNextY = nextPoint.y;
                    }
                }

                // A and E are the midpoints toward the previous and next neighbour. The control
                // centre sits between them at the previous distance's share of the total, so
                // distances 3 and 1 put it three quarters of the way from A to E.
                var aCenterX = (originX + originPrevX) / 2;

                var aCenterY = (originY + originPrevY) / 2;

                var eCenterX = (originX + originNextX) / 2;

                var eCenterY = (originY + originNextY) / 2;

                var prevDist = Math.sqrt(Math.pow(originX - originPrevX, 2) + Math.pow(originY - originPrevY, 2));

                var nextDist = Math.sqrt(Math.pow(originX - originNextX, 2) + Math.pow(originY - originNextY, 2));

                var distRatio = prevDist / (prevDist + nextDist);

                var controlCenterX = aCenterX + (eCenterX - aCenterX) * distRatio;

                var controlCenterY = aCenterY + (eCenterY - aCenterY) * distRatio;

                // Since controlCenter plus (origin minus controlCenter) is the point itself, each
                // control is the data point shifted by 0.2 times the vector from the control
                // centre to the matching midpoint. Both controls therefore lie on one line through
                // the point.
                preControlX = controlCenterX + (originX - controlCenterX) + (aCenterX - controlCenterX) * unit;

                preControlY = controlCenterY + (originY - controlCenterY) + (aCenterY - controlCenterY) * unit;

                var nextControlX = controlCenterX + (originX - controlCenterX) + (eCenterX - controlCenterX) * unit;

                var nextControlY = controlCenterY + (originY - controlCenterY) + (eCenterY - controlCenterY) * unit;

                // This is the ratio of the two control arms' lengths. It is NaN when both arms
                // have zero length, and the adjustment below is then skipped.
                var distDiff = Math.sqrt(Math.pow(originX - preControlX, 2) + Math.pow(originY - preControlY, 2)) / Math.sqrt(Math.pow(originX - nextControlX, 2) + Math.pow(originY - nextControlY, 2));

                var isValid = !TypeScript.Functions.isNaN(distDiff);

                // Each control is clamped, coordinate by coordinate, into the box between the
                // point and its neighbour so the curve does not swing past that neighbour. The
                // opposite control is then rebuilt by mirroring through the point with the same
                // length ratio, which keeps the final pair on one line through the point.
                if (isValid && distDiff != 0)
                {
                    preControlX = this.Clamp(preControlX, originX, originPrevX);

                    preControlY = this.Clamp(preControlY, originY, originPrevY);

                    nextControlX = originX + (originX - preControlX) / distDiff;

                    nextControlY = originY + (originY - preControlY) / distDiff;

                    nextControlX = this.Clamp(nextControlX, originX, originNextX);

                    nextControlY = this.Clamp(nextControlY, originY, originNextY);

                    preControlX = originX - (nextControlX - originX) * distDiff;

                    preControlY = originY - (nextControlY - originY) * distDiff;
                }

                // Entry t-1 pairs the outgoing control of point t-1 with the incoming control of
                // point t. So n points give n-1 entries, one per piece, in the order BuildCurve
                // reads them.
                if (t != 0)
                {
                    controlPoints.push(new List<double> { lastControlX, lastControlY, preControlX, preControlY });
                }

                lastControlX = nextControlX;

                lastControlY = nextControlY;
            }

            return controlPoints;
        }

        /// <summary>
        /// The order of the bounds does not matter: Clamp(5, 2, 0) gives 2 and Clamp(-1, 0, 2)
        /// gives 0.
        /// </summary>
        private double Clamp(double value, double bound1, double bound2)
        {
            var min = Math.min(bound1, bound2);

            var max = Math.max(bound1, bound2);

            if (value < min)
            {
                value = min;
            }

            if (value > max)
            {
                value = max;
            }

            return value;
        }

        private void BuildCurve(List<double> originXs, List<double> originYs, List<double> xs, List<double> ys, List<List<double>> segmentXs, List<List<double>> segmentYs, List<List<double>> controlPoints, double stepSize)
        {
            // Nothing is built only when both lists are empty.
            if (originXs.Count <= 0 && originYs.Count <= 0)
            {
                return;
            }

            // The number of pieces is one less than the shorter list's length.
            var originCount = Math.min(originXs.Count, originYs.Count) - 1;

            List<double> segX = new List<double>();

            List<double> segY = new List<double>();

            // The first data point opens both the running list and the first piece.
            segX.push(ArrayExtension.@get(originXs, 0));

            segY.push(ArrayExtension.@get(originYs, 0));

            xs.push(ArrayExtension.@get(originXs, 0));

            ys.push(ArrayExtension.@get(originYs, 0));

            for (var t = 0; t < originCount; t++)
            {
                var originPrevX = ArrayExtension.@get(originXs, t);

                var originPrevY = ArrayExtension.@get(originYs, t);

                var originNextX = ArrayExtension.@get(originXs, t + 1);

                var originNextY = ArrayExtension.@get(originYs, t + 1);

                var preControlCenterX = ArrayExtension.@get(ArrayExtension.@get(controlPoints, t), 0);

                var preControlCenterY = ArrayExtension.@get(ArrayExtension.@get(controlPoints, t), 1);

                var nextControlCenterX = ArrayExtension.@get(ArrayExtension.@get(controlPoints, t), 2);

                var nextControlCenterY = ArrayExtension.@get(ArrayExtension.@get(controlPoints, t), 3);

                var preX = originPrevX;

                var preY = originPrevY;

                // Only interior samples are taken here. The end point is appended after the loop,
                // so it is present whatever the step.
                for (var step = stepSize; step < 1; step += stepSize)
                {
                    var curX = this.CubicBezier(step, originPrevX, preControlCenterX, nextControlCenterX, originNextX);

                    var curY = this.CubicBezier(step, originPrevY, preControlCenterY, nextControlCenterY, originNextY);

                    // A sample closer than 1 unit in both x and y to the last kept sample, or to
                    // the piece's start, is dropped. A short piece can therefore keep only its end
                    // points.
                    if (Math.abs(preX - curX) < 1 && Math.abs(preY - curY) < 1)
                    {
                        continue;
                    }

                    segX.push(curX);

                    segY.push(curY);

                    xs.push(curX);

                    ys.push(curY);

                    preX = curX;

                    preY = curY;
                }

                segX.push(originNextX);

                segY.push(originNextY);

                xs.push(originNextX);

                ys.push(originNextY);

                // The finished piece is stored and a new one starts with the same end point.
                // Neighbouring pieces share that point, while xs and ys hold it once.
                segmentXs.push(segX);

                segmentYs.push(segY);

                segX = new List<double>();

                segY = new List<double>();

                segX.push(originNextX);

                segY.push(originNextY);
            }
        }

        /// <summary>
        /// This is the cubic Bezier polynomial in Bernstein form for one coordinate, with t at 0
        /// giving start and t at 1 giving end.
        /// </summary>
        private double CubicBezier(double t, double start, double control1, double control2, double end)
        {
            return Math.pow(1 - t, 3) * start + 3 * Math.pow(1 - t, 2) * t * control1 + 3 * (1 - t) * Math.pow(t, 2) * control2 + Math.pow(t, 3) * end;
        }
    }
}
