/*
 * Finds where a bubble label's connecting line attaches and sets which side the bubble's pointer
 * sits on. The box's edge points are transformed by the matrix, and the one farthest along the
 * point's y direction wins. For positions other than Outside, the reversed direction is used. The
 * winning index is written back into the shared _BubbleLabel, so calling _getJunction changes the
 * shape.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MultiFunctionalBubbleJunctionLayouter : IJunctionLayouter
    {
        readonly IMultiFunctionalDataLabelOption _option;
        readonly _BubbleLabel _shape;
        public _MultiFunctionalBubbleJunctionLayouter(IMultiFunctionalDataLabelOption option, _BubbleLabel shape)
        {
            _option = option;
            _shape = shape;
        }
        public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var box = _shape._box();
            var position = _option.position;
            // Center skips the vertex search: the pointer is fixed to the bottom and the
            // transformed box center is the junction.
            if (position == AnnotationPosition.Center)
            {
                _shape._setPointerType(_BubblePointerType.Bottom);
                return _MatrixUtility._transformPoint(matrix, box.center, null);
            }
            var vertexes = _MatrixUtility._transformPoints(matrix, _getVertexes(box));
            if (position == AnnotationPosition.Outside)
            {
                return _f1(vertexes, info.yDir);
            }
            // Every position other than Center or Outside, including unknown ones, searches along
            // the reversed y direction.
            return _f1(vertexes, info.yDir._reverse());
        }
        private List<IPoint> _getVertexes(IRectangle box)
        {
            // List order matters because _f1 hands the index to _setPointerTypeWithIndex: bottom,
            // top, left, right. Only the bottom and right points are pushed out by the pointer
            // height.
            var pointerHeight = _shape.pointerSize.height;
            return new List<IPoint>()
            {
                DrawingFactory.buildPoint(box.left + box.width / 2, box.bottom + pointerHeight),
                DrawingFactory.buildPoint(box.left + box.width / 2, box.top),
                DrawingFactory.buildPoint(box.left, box.top + box.height / 2),
                DrawingFactory.buildPoint(box.right + pointerHeight, box.top + box.height / 2),
            };
        }
        private IPoint _f1(List<IPoint> points, IVector2d yDir)
        {
            var position = DrawingFactory.buildPoint(0, 0);
            int targetIndex = default(int);
            // Starting at 360 means a vertex wins only if its dot product exceeds 360. If none
            // does, index 0 and the point (0, 0) are returned.
            var maximumDistanceVertexToLineariestPoint = 360d;
            for (int i = 0; i < points.Count; i++)
            {
                var vertex = points.@get(i);
                // Projects the vertex's coordinates onto yDir. For example, yDir (0, 1) with
                // vertex y values 400 and 500 picks the 500 vertex, because the later, larger
                // value replaces the earlier one.
                var distance = yDir._dot(_Vector2dFactory._buildVector(vertex.x, vertex.y));
                if (!(distance > maximumDistanceVertexToLineariestPoint))
                {
                    continue;
                }
                maximumDistanceVertexToLineariestPoint = distance;
                targetIndex = i;
                position.x = vertex.x;
                position.y = vertex.y;
            }
            _shape._setPointerTypeWithIndex(targetIndex);
            return position;
        }
    }
}
