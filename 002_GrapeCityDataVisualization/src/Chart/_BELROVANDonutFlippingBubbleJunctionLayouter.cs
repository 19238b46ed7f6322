/*
 * Chooses where a connecting line meets a bubble label and sets the bubble's pointer to match. For
 * donut flipping attach info, it transforms two side midpoints by the matrix and keeps the one
 * furthest along xDir, reversed when xDirIsInside is set. For other attach info, it uses the box
 * center with a bottom pointer.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDonutFlippingBubbleJunctionLayouter : IJunctionLayouter
    {
        private readonly _BubbleLabel _shape;

        public _BELROVANDonutFlippingBubbleJunctionLayouter(IGCESDonutFlippingDataLabelOption option, _BubbleLabel shape)
        {
            _shape = shape;
        }

        public IPoint? _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var box = _shape._box();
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
                _shape._setPointerType(_BubblePointerType.Bottom);
                return _MatrixUtility._transformPoint(matrix, box.center!, null);
            }
        }

        private List<IPoint> _buildPoints(IRectangle box)
        {
            // Only the right candidate is pushed out by the pointer height.
            var pointerSize = _shape.pointerSize.height;
            return new List<IPoint>
            {
                DrawingFactory.buildPoint(box!.left, box!.top + box!.height / 2),
                DrawingFactory.buildPoint(box!.right + pointerSize, box!.top + box!.height / 2)
            };
        }

        private IPoint _calculatePoint(List<IPoint> points, IVector2d xDir2d)
        {
            IPoint point = DrawingFactory.buildPoint(0, 0);
            int index = 0;
            // Starting at negative infinity means the first point is taken unless its product is
            // NaN. The strict comparison keeps the earlier point on ties.
            double maxValue = double.NegativeInfinity;
            for (var i = 0; i < points.Count; i++)
            {
                var p = points[i];
                // For example, with xDir (1, 0) and candidates (10, 5) and (50, 5), the products
                // are 10 and 50, so the right point wins with index 1.
                var value = xDir2d._dot(_Vector2dFactory._buildVector(p.x, p.y));

                if (value > maxValue)
                {
                    maxValue = value;
                    index = i;

                    point.x = p.x;
                    point.y = p.y;
                }
            }

            // Index 0 or 1 is passed on as 2 or 3, which gives 3 in the example above.
            _shape._setPointerTypeWithIndex(index + 2);
            return point;
        }
    }
}
