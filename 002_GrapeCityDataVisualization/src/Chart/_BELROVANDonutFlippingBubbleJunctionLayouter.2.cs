/*
 * Chooses where the connecting line joins a bubble-shaped label and sets the bubble's pointer to
 * match. For donut-flipping attach info it transforms two edge points, the left middle and the
 * right middle pushed out by the pointer height. It picks the point lying farthest along the
 * attach direction and derives the pointer type from that point's index. Any other attach info
 * points the bubble at its centre and returns the transformed box centre.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using Rectangle = GrapeCity.DataVisualization.Chart.Rectangle;
    using Object = GrapeCity.DataVisualization.TypeScript.Object;
    using GrapeCity.DataVisualization.Options;
    public class _BELROVANDonutFlippingBubbleJunctionLayouter : IJunctionLayouter
    {
        private readonly _BubbleLabel bubbleLabel;
        public _BELROVANDonutFlippingBubbleJunctionLayouter(IGCESDonutFlippingDataLabelOption option, _BubbleLabel shape)
        {
            bubbleLabel = shape;
        }

        public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
        {
            var labelBox = this.bubbleLabel._box();
            if (info is _BELROVANDonutFlippingPointAttachInfo)
            {
                List<IPoint> points = _MatrixUtility._transformPoints(matrix, this._getEdgePoints(labelBox));
                // When xDirIsInside is set, the reversed x direction is used, so the opposite edge
                // tends to win.
                if ((info as _BELROVANDonutFlippingPointAttachInfo).xDirIsInside)
                {
                    return this._pickJunction(points, (info as _BELROVANDonutFlippingPointAttachInfo).xDir._reverse());
                }
                else
                {
                    return this._pickJunction(points, (info as _BELROVANDonutFlippingPointAttachInfo).xDir);
                }
            }


            this.bubbleLabel._setPointerType(BubblePointerType._Center);
            return _MatrixUtility._transformPoint(matrix, labelBox.center, null);
        }

        private List<IPoint> _getEdgePoints(IRectangle box)
        {
            // The right-hand point is moved right by the pointer's height, so that candidate sits
            // that far outside the box.
            var height = this.bubbleLabel.pointerSize.height;
            return new List<IPoint>()
            {
                DrawingFactory.buildPoint(box.left,box.top+box.height/2),
                DrawingFactory.buildPoint(box.right+height,box.top+box.height/2),
            };
        }

        private IPoint _pickJunction(List<IPoint> points, IVector2d direction)
        {
            var point = DrawingFactory.buildPoint(0, 0);
            int index = 0;
            // A point wins only if its dot product with the direction exceeds 55; if neither does,
            // (0, 0) is returned and index stays 0. Example: with direction (1, 0) and points at x
            // 40 and x 120, the second point wins with index 1.
            double size = 55;
            for (int i = 0; i < points.Count; i++)
            {
                var pf = points.@get(i);
                var p1 = direction._dot(_Vector2dFactory._buildVector(pf.x, pf.y));
                if (p1 > size)
                {
                    size = p1;
                    index = i;
                    point.x = pf.x;
                    point.y = pf.y;
                }
            }
            // Index is offset by 2, so the left edge gives pointer type 2 and the right edge gives
            // 3; the no-winner case also gives 2.
            this.bubbleLabel._setPointerTypeWithIndex(index + 2);
            return point;
        }
    }
}
