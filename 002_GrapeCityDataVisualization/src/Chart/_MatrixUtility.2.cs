/*
 * Helpers that build affine matrices and push points, point lists and x/y coordinate lists through
 * an IMatrix via transformPoint. The point helpers return new results, while _scaleAt and
 * _translatePrepend change the matrix they are given in place.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MatrixUtility
    {
        public static IMatrix _buildRotateMatrix(double angle, IPoint center = null)
        {
            IMatrix matrix = new Matrix();
            matrix.rotate(angle, center);

            return matrix;
        }

        public static IPoint _transformPoint(IMatrix matrix, IPoint point, IPoint output = null)
        {
            return matrix.transformPoint(point.x, point.y, output);
        }

        public static List<IPoint> _transformPoints(IMatrix matrix, List<IPoint> points)
        {
            // No output argument is passed, so each point is transformed into a new object.
            return points.map(a => _transformPoint(matrix, a));
        }

        public static IPolyline _transformCurve(IMatrix matrix, List<double> xs, List<double> ys)
        {
            // Each x pairs with the y at the same index, so mismatched lengths throw AssertError
            // carrying both lists.
            if (xs.Count != ys.Count)
            {
                throw new AssertError(ErrorCode.传入参数错误__平面上的一个_X_值必须从属于一个_Y_值_x_val_数量__0___必须和_y_val_数量__1___相同, xs, ys);
            }

            _Polyline output = new _Polyline(new List<double>(), new List<double>());

            for (int i = 0, n = xs.Count; i < n; i++)
            {
                var p = matrix.transformPoint(xs[i], ys[i]);

                output._xs.push(p.x);
                output._ys.push(p.y);
            }
            return output;
        }

        public static List<double> _transformCoordinatePoint(IMatrix matrix, double x, double y, List<double> output = null)
        {
            if (output == null)
            {
                output = new List<double>();
            }

            var p = matrix.transformPoint(x, y);
            // A caller list with at least two entries has its first two overwritten and is
            // returned; a shorter one is replaced by a new two-entry list, and the caller's list
            // is left unchanged.
            if (output == null || output.Count < 2)
            {
                output = new List<double>();

                output.push(p.x);
                output.push(p.y);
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
            List<double> scaleMatrix;
            double x = center == null ? 0 : center.x;
            double y = center == null ? 0 : center.y;

            // The translation x*(1-scaleX) keeps the center fixed: with center x=10 and scaleX=2
            // it is -10, and 10*2-10=10.
            scaleMatrix = new List<double>
            {
                scaleX, 0.0, 0.0, scaleY, x * (1 - scaleX), y * (1 - scaleY)
            };

            matrix.transform(new Matrix(scaleMatrix));
        }

        public static void _translatePrepend(IMatrix matrix, double offsetX, double offsetY)
        {
            IMatrix translateMatrix = new Matrix(new List<double>{
                1.0,    0.0,
                0.0,    1.0,
                offsetX,offsetY
            });

            // Here transform is called on the translation rather than on matrix, the reverse of
            // _scaleAt. Resetting matrix and transforming it by the product leaves the caller's
            // own object holding the result.
            translateMatrix.transform(matrix);
            matrix.reset();
            matrix.transform(translateMatrix);
            return;
        }
    }
}
