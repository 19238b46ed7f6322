/*
 * Picks the point where a connecting line meets a plain label box. With donut flipping attach
 * info, the left and right midpoints of the box are transformed by the matrix and the one furthest
 * along xDir wins, with xDir reversed when xDirIsInside is set. Any other attach info gets the
 * transformed box center.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDonutFlippingJunctionLayouter : IJunctionLayouter
    {
        private readonly _LabelShape _destShape;

        public _BELROVANDonutFlippingJunctionLayouter(IGCESDonutFlippingDataLabelOption option, _LabelShape shape)
        {
            _destShape = shape;
        }

        public IPoint? _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var box = _destShape._box();
            if (info is _BELROVANDonutFlippingPointAttachInfo)
            {
                var points = _MatrixUtility._transformPoints(matrix, _buildPoints(box));
                if ((info as _BELROVANDonutFlippingPointAttachInfo)!.xDirIsInside)
                {
                    return _calculatePoint(points, (info as _BELROVANDonutFlippingPointAttachInfo)!.xDir._reverse());
                }
                return _calculatePoint(points, (info as _BELROVANDonutFlippingPointAttachInfo)!.xDir);
            }
            else
            {
                return _MatrixUtility._transformPoint(matrix, box!.center!, null);
            }
        }

        private List<IPoint> _buildPoints(IRectangle box)
        {
            return new List<IPoint>
            {
                DrawingFactory.buildPoint(box!.left, box!.top + box!.height / 2 ),
                DrawingFactory.buildPoint(box!.right, box!.top + box!.height / 2 ),
            };
        }

        private IPoint _calculatePoint(List<IPoint> points, IVector2d xDir2d)
        {
            // A fresh point receives the winner's coordinates, and it stays at (0, 0) if no
            // candidate is taken.
            IPoint point = DrawingFactory.buildPoint(0, 0);
            // Starting at negative infinity means the first candidate is taken unless its product
            // is NaN. Ties keep the earlier candidate, which is the left midpoint.
            double maxValue = double.NegativeInfinity;
            for (var i = 0; i < points.Count; i++)
            {
                var p = points[i];
                var value = xDir2d._dot(_Vector2dFactory._buildVector(p.x, p.y));

                if (value > maxValue)
                {
                    maxValue = value;

                    point.x = p.x;
                    point.y = p.y;
                }
            }
            return point;

        }
    }
}
