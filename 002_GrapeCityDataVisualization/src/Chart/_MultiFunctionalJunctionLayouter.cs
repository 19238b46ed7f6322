/*
 * Computes the point where the connecting line meets a plain label box. Center returns the
 * transformed box center. Otherwise the four edge midpoints are transformed, split into x and y
 * arrays and passed to _Vector2dUtility._farthestPoint along the point's y direction, reversed for
 * positions other than Outside. Unlike the bubble layouter, it does not change the shape.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MultiFunctionalJunctionLayouter : IJunctionLayouter
    {
        readonly IMultiFunctionalDataLabelOption _option;
        readonly _LabelShape _shape;
        public _MultiFunctionalJunctionLayouter(IMultiFunctionalDataLabelOption option, _LabelShape shape)
        {
            _option = option;
            this._shape = shape;
        }
        public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var box = _shape._box();
            var position = _option.position;
            if (position == AnnotationPosition.Center)
            {
                return _MatrixUtility._transformPoint(matrix, box.center, null);
            }
            var vertexes = _MatrixUtility._transformPoints(matrix, _getVertexes(box));
            // The two arrays line up by index, so each x,y pair describes one transformed vertex.
            var xAxisValues = vertexes.map(p => p.x);
            var yAxisValues = vertexes.map(p => p.y);
            if (position == AnnotationPosition.Outside)
            {
                var result = _Vector2dUtility._farthestPoint(xAxisValues, yAxisValues, info.yDir);
                return DrawingFactory.buildPoint(result._x, result._y);
            }
            // Center and Outside return earlier, so every other position takes this
            // reversed-direction branch.
            var result2 = _Vector2dUtility._farthestPoint(xAxisValues, yAxisValues, info.yDir._reverse());
            return DrawingFactory.buildPoint(result2._x, result2._y);
        }
        private List<IPoint> _getVertexes(IRectangle box)
        {
            // Top, left, right and bottom edge midpoints, with no extra offset added to any of
            // them.
            return new List<IPoint>()
            {
                DrawingFactory.buildPoint(box.left + box.width / 2, box.top),
                DrawingFactory.buildPoint(box.left, box.top + box.height / 2),
                DrawingFactory.buildPoint(box.right, box.top + box.height / 2),
                DrawingFactory.buildPoint(box.left + box.width / 2, box.bottom),
            };
        }
    }
}
