using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Smooth curve through the given points: a cubic (Catmull-Rom) spline whose tangent at each point
    /// runs parallel to the line joining its neighbours. The neighbours of the first and last point are
    /// the given previous and next points; without them the end tangent follows the end segment.
    /// Segment i is P(t) = a + b·t + c·t² + d·t³ for t in [0, 1]; it is sampled into flat point lists
    /// and also kept per segment for drawing, each segment starting where the previous one ends.
    /// </summary>
    internal class _SplineCurve : ISplineCurve, ISegmentedLine
    {
        private readonly List<List<double>> _segmentXs;
        private readonly List<List<double>> _segmentYs;

        public _SplineCurve(List<double> originXs, List<double> originYs, IPoint prevPoint = null, IPoint nextPoint = null)
        {
            _originXs = originXs;
            _originYs = originYs;
            _a = new List<IPoint>();
            _b = new List<IPoint>();
            _c = new List<IPoint>();
            _d = new List<IPoint>();
            _xs = new List<double>();
            _ys = new List<double>();
            _segmentXs = new List<List<double>>();
            _segmentYs = new List<List<double>>();
            var count = originXs.Count < originYs.Count ? originXs.Count : originYs.Count;
            if (count <= 0)
            {
                return;
            }
            _computeCoefficients(count, prevPoint, nextPoint);
            _buildCurve(count);
        }

        public List<double> _originXs { get; private set; }

        public List<double> _originYs { get; private set; }

        public List<IPoint> _a { get; private set; }

        public List<IPoint> _b { get; private set; }

        public List<IPoint> _c { get; private set; }

        public List<IPoint> _d { get; private set; }

        public List<double> _xs { get; private set; }

        public List<double> _ys { get; private set; }

        public List<List<double>> _getSegmentXs()
        {
            return _segmentXs;
        }

        public List<List<double>> _getSegmentYs()
        {
            return _segmentYs;
        }

        public double _getSegmentCount()
        {
            return System.Math.Min(_segmentXs.Count, _segmentYs.Count);
        }

        public bool _isEmpty()
        {
            return _segmentXs.every(points => points.Count == 0) && _segmentYs.every(points => points.Count == 0);
        }

        private void _computeCoefficients(int count, IPoint prevPoint, IPoint nextPoint)
        {
            var tangentXs = new List<double>();
            var tangentYs = new List<double>();
            for (var i = 0; i < count; i++)
            {
                double beforeX, beforeY, afterX, afterY;
                if (i > 0)
                {
                    beforeX = _originXs[i - 1];
                    beforeY = _originYs[i - 1];
                }
                else if (prevPoint != null)
                {
                    beforeX = prevPoint.x;
                    beforeY = prevPoint.y;
                }
                else
                {
                    beforeX = _originXs[i];
                    beforeY = _originYs[i];
                }
                if (i < count - 1)
                {
                    afterX = _originXs[i + 1];
                    afterY = _originYs[i + 1];
                }
                else if (nextPoint != null)
                {
                    afterX = nextPoint.x;
                    afterY = nextPoint.y;
                }
                else
                {
                    afterX = _originXs[i];
                    afterY = _originYs[i];
                }
                // A point with a neighbour on one side only takes the whole chord to that neighbour.
                var span = (i > 0 || prevPoint != null) && (i < count - 1 || nextPoint != null) ? 2 : 1;
                tangentXs.Add((afterX - beforeX) / span);
                tangentYs.Add((afterY - beforeY) / span);
            }
            for (var i = 0; i < count - 1; i++)
            {
                double x0 = _originXs[i], y0 = _originYs[i], x1 = _originXs[i + 1], y1 = _originYs[i + 1];
                double tx0 = tangentXs[i], ty0 = tangentYs[i], tx1 = tangentXs[i + 1], ty1 = tangentYs[i + 1];
                _a.Add(DrawingFactory.buildPoint(x0, y0));
                _b.Add(DrawingFactory.buildPoint(tx0, ty0));
                _c.Add(DrawingFactory.buildPoint(3 * (x1 - x0) - 2 * tx0 - tx1, 3 * (y1 - y0) - 2 * ty0 - ty1));
                _d.Add(DrawingFactory.buildPoint(2 * (x0 - x1) + tx0 + tx1, 2 * (y0 - y1) + ty0 + ty1));
            }
        }

        /// <summary>
        /// Each segment is sampled about every 4 pixels of its chord (1 to 50 steps); the flat lists
        /// hold each shared end point once.
        /// </summary>
        private void _buildCurve(int count)
        {
            _xs.Add(_originXs[0]);
            _ys.Add(_originYs[0]);
            for (var i = 0; i < count - 1; i++)
            {
                var segmentX = new List<double> { _originXs[i] };
                var segmentY = new List<double> { _originYs[i] };
                var chord = Math.sqrt(Math.pow(_originXs[i + 1] - _originXs[i], 2) + Math.pow(_originYs[i + 1] - _originYs[i], 2));
                var steps = (int)System.Math.Min(System.Math.Max(Math.ceil(chord / 4), 1), 50);
                for (var step = 1; step < steps; step++)
                {
                    var t = (double)step / steps;
                    var x = _a[i].x + _b[i].x * t + _c[i].x * t * t + _d[i].x * t * t * t;
                    var y = _a[i].y + _b[i].y * t + _c[i].y * t * t + _d[i].y * t * t * t;
                    segmentX.Add(x);
                    segmentY.Add(y);
                    _xs.Add(x);
                    _ys.Add(y);
                }
                segmentX.Add(_originXs[i + 1]);
                segmentY.Add(_originYs[i + 1]);
                _xs.Add(_originXs[i + 1]);
                _ys.Add(_originYs[i + 1]);
                _segmentXs.Add(segmentX);
                _segmentYs.Add(segmentY);
            }
        }
    }
}
