/*
 * Finds where a bubble-shaped label's connector meets the bubble and sets which side the bubble's
 * pointer is drawn on. Middle alignment uses the box centre with a bottom pointer. Otherwise four
 * candidate points near the box edges are transformed by the matrix. The one that lies farthest
 * along the attach direction wins: yDir for bottom, its reverse for any other value. The winner's
 * index in the candidate list selects the pointer type, so the list order has to stay in step with
 * _setPointerTypeWithIndex.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANSwappedBarAlignmentBubbleJunctionLayouter : IJunctionLayouter
    {
        private readonly IGCESSwappedBarAlignmentDataLabelOption _option;
        private readonly _BubbleLabel _shape;
        public _BELROVANSwappedBarAlignmentBubbleJunctionLayouter(IGCESSwappedBarAlignmentDataLabelOption option, _BubbleLabel shape)
        {
            _option = option;
            _shape = shape;
        }
        public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var vAlign = _option.vAlign;
            var rectangle = _shape._box();
            if (vAlign == VAlign.Middle)
            {
                _shape._setPointerType(_BubblePointerType.Bottom);
                return _MatrixUtility._transformPoint(matrix, rectangle.center);
            }
            var srcPoints = _MatrixUtility._transformPoints(matrix, this._getCandidatePoints(rectangle));
            if (vAlign == VAlign.Bottom)
            {
                return this._getFarthestPoint(srcPoints, info.yDir);
            }
            else
            {
                return this._getFarthestPoint(srcPoints, info.yDir._reverse());
            }
        }
        /// <summary>
        /// Candidates sit one twenty-fourth of the width in from the left or one twenty-fourth of
        /// the height down from the top. Only the bottom and right ones are pushed out by the
        /// pointer height. For a box with left 0, top 0, width 48, height 24 and pointer height 6,
        /// the candidates are (2,30), (2,0), (0,1) and (54,1).
        /// </summary>
        private List<IPoint> _getCandidatePoints(IRectangle rect)
        {
            var delta = _shape.pointerSize.height;
            return new List<IPoint>() {
                DrawingFactory.buildPoint(rect.left + rect.width/24, rect.bottom + delta),
                DrawingFactory.buildPoint(rect.left + rect.width/24, rect.top),
                DrawingFactory.buildPoint(rect.left , rect.top + rect.height/24),
                DrawingFactory.buildPoint(rect.right + delta, rect.top + rect.height / 24)
            };
        }
        /// <summary>
        /// Returns a new point holding the winner's coordinates. Ties keep the earlier index
        /// because only a strictly larger projection replaces it. An empty list leaves (0,0) and
        /// index 0.
        /// </summary>
        private IPoint _getFarthestPoint(List<IPoint> srcPoints, IVector2d dir)
        {
            var dstPoint = DrawingFactory.buildPoint(0, 0);
            var idx = 0;
            var max = -Functions.Infinity;
            for (int i = 0; i < srcPoints.Count; i++)
            {
                var point = srcPoints.@get(i);
                // Dot product of the direction with the point's position vector; the largest value
                // is the extreme point in that direction. With dir (0,1) and candidate y values
                // 30, 0, 1, 1, the first candidate wins with 30.
                var val = dir._dot(_Vector2dFactory._buildVector(point.x, point.y));
                if (val > max)
                {
                    max = val;
                    idx = i;
                    dstPoint.x = point.x;
                    dstPoint.y = point.y;
                }
            }
            // The pointer type is set here as a side effect of choosing the junction.
            this._shape._setPointerTypeWithIndex(idx);
            return dstPoint;
        }
    }
}
