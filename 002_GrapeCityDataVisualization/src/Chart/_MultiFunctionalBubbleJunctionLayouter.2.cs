/*
 * Finds where a connecting line joins a bubble label, and sets which side the bubble's pointer is
 * drawn on. For the Center position it returns the matrix-transformed box center and sets the
 * pointer to Top. Otherwise it transforms four candidate points around the box and picks the one
 * lying farthest along the attach info's y direction for Inside, or along its reverse for any
 * other position. The index of the chosen candidate goes to _setPointerTypeWithIndex, so
 * reordering the candidates in _getPoints changes which pointer type is set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _MultiFunctionalBubbleJunctionLayouter : IJunctionLayouter
    {
        private readonly IMultiFunctionalDataLabelOption _option;
        private readonly _BubbleLabel _shape;

        public _MultiFunctionalBubbleJunctionLayouter(IMultiFunctionalDataLabelOption option, _BubbleLabel shape)
        {
            _option = option;
            _shape = shape;
        }



        public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
        {
            var rect = _shape._box();

            if (_option.position == AnnotationPosition.Center)
            {
                _shape._setPointerType(BubblePointerType.Top);
                return _MatrixUtility._transformPoint(matrix, rect.center, null);
            }

            var points = _MatrixUtility._transformPoints(matrix, _getPoints(rect));

            if (_option.position == AnnotationPosition.Inside)
            {
                return _reversePoint(points, info.yDir);
            }

            return _reversePoint(points, info.yDir._reverse());

        }

        /// <summary>
        /// Candidates in index order: bottom center pushed down by the pointer height, top center,
        /// left middle, and right middle pushed right by the pointer height. Example: a box with
        /// left 0, top 0, width 40, height 20, right 40, bottom 20 and pointer height 6 gives
        /// (20,26), (20,0), (0,10), (46,10).
        /// </summary>
        private List<IPoint> _getPoints(IRectangle rect)
        {
            var pointerSize = _shape.pointerSize.height;

            return new List<IPoint>()
            {
                DrawingFactory.buildPoint(rect.left + rect.width / 2, rect.bottom + pointerSize),
                DrawingFactory.buildPoint(rect.left + rect.width / 2, rect.top),
                DrawingFactory.buildPoint(rect.left, rect.top + rect.height / 2),
                DrawingFactory.buildPoint(rect.right + pointerSize, rect.top + rect.height / 2)
            };
        }

        /// <summary>
        /// Projects each candidate onto yDir by dot product and copies the largest one into a fresh
        /// point. Because the comparison is strict, a tie keeps the earlier index. An empty list
        /// returns (0,0) with index 0. Example: yDir (0,1) with the candidates above picks (20,26)
        /// at index 0.
        /// </summary>
        private IPoint _reversePoint(List<IPoint> points, IVector2d yDir)
        {
            var resultPoint = DrawingFactory.buildPoint(0, 0);
            var resultbox = 0;

            double val = double.MinValue;

            for (int j = 0; j < points.Count; j++)
            {
                var point = points.@get(j);

                var pro = yDir._dot(_Vector2dFactory._buildVector(point.x, point.y));


                if (pro > val)
                {
                    resultbox = j;
                    val = pro;
                    resultPoint.x = point.x;
                    resultPoint.y = point.y;
                }

            }

            _shape._setPointerTypeWithIndex(resultbox);
            return resultPoint;
        }
    }
}
