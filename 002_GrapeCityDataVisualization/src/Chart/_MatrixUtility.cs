/*
 * Helpers around IMatrix that build a rotation, run points, point lists and parallel x/y lists
 * through a matrix, and fold a scale about a center or a leading translation into an existing
 * matrix in place. Matrices are built from six values: scaleX, 0, 0, scaleY, offsetX, offsetY.
 */
namespace GrapeCity.DataVisualization.Chart
{

    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using _MatrixData = System.Collections.Generic.List<double>;
    public class _MatrixUtility
    {
        public static IMatrix _buildRotateMatrix(double angle, IPoint center = null)
        {
            var r = new Matrix();
            r.rotate(angle, center);
            return r;
        }

        public static IPoint _transformPoint(IMatrix matrix, IPoint point, IPoint output = null)
        {

            return matrix.transformPoint(point.x, point.y, output);
        }

        public static List<IPoint> _transformPoints(IMatrix matrix, List<IPoint> points)
        {

            return points.map(a => _transformPoint(matrix, a));
        }

        public static IPolyline _transformCurve(IMatrix matrix, List<double> xs, List<double> ys)
        {
            // assert(xs.length === ys.length);
            if (xs.Count != ys.Count)
            {
                // Coordinate lists of different lengths are rejected before any point is
                // transformed, so no partial polyline is built.
                throw new AssertError(ErrorCode.AssertFailed, new object[] { xs, ys });
            }
            var r = new _Polyline(new List<double>(), new List<double>());
            for (var i = 0; i < xs.Count; i++)
            {
                IPoint p = matrix.transformPoint(xs[i], ys[i]);
                {
                    r._ys.push(p.y);
                    r._xs.push(p.x);
                }
            }
            return r;
        }

        public static List<double> _transformCoordinatePoint(IMatrix matrix, double x, double y, List<double> output = null)
        {
            if (!(output is object))
            {
                output = new List<double>();
            }
            IPoint p = matrix.transformPoint(x, y);
            // A caller's list with at least two items is overwritten in place and returned. A null
            // or shorter list is replaced by a new two-item list, and the caller's list is left
            // unchanged.
            if (!(output is object) || output.Count < 2)
            {
                output = new List<double>
                {
                    p.x,
                    p.y
                };
            }
            else
            {
                output[0] = p.x;
                output[1] = p.y;
            }
            return output;
        }

        public static void _scaleAt(IMatrix matrix, double scaleX, double scaleY, IPoint center = null)
        {
            // With no center, the scale is about the origin. The offset x*(1-scaleX) keeps the
            // center fixed: center x 10 and scaleX 2 give offset -10, and 2*10-10 maps 10 back to
            // 10.
            var x = null == center ? 0 : center.x;
            var y = null == center ? 0 : center.y;
            _MatrixData m = new _MatrixData {
                scaleX,
                0,
                0,
                scaleY,
                x * (1 - scaleX),
                y * (1 - scaleY),
                };
            matrix.transform(new Matrix(m));
        }

        public static void _translatePrepend(IMatrix matrix, double offsetX, double offsetY)
        {
            IMatrix tmp = new Matrix(
                new _MatrixData
                {
                    1,
                    0,
                    0,
                    1,
                    offsetX,
                    offsetY

                }
            );
            // The translation and the current matrix are combined into tmp, then matrix is reset
            // and given tmp. transform composes onto existing contents, so skipping the reset
            // would apply the old values twice.
            tmp.transform(matrix);
            matrix.reset();
            matrix.transform(tmp);
    }
    }
}
