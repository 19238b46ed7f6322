/*
 * Finds where the connecting line joins a plain rectangular label. For the Center position it
 * returns the transformed box center. Otherwise it transforms the four edge midpoints of the box
 * by the matrix and splits them into parallel x and y lists. It then takes the farthest point
 * along the attach info's y direction for Inside, or along its reverse for every other position.
 * Unlike the bubble variant, it changes no pointer state on the shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Linq;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _MultiFunctionalJunctionLayouter : IJunctionLayouter
    {

            private readonly IMultiFunctionalDataLabelOption _option;
            private readonly _LabelShape _shape;

        public _MultiFunctionalJunctionLayouter(IMultiFunctionalDataLabelOption option, _LabelShape shape)
            {
                _option = option;
                _shape = shape;
            }

            public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
            {
                var rect = _shape._box();
                
                if (_option.position == AnnotationPosition.Center)
                {
                    return _MatrixUtility._transformPoint(matrix, rect.center, null);
                }

                var points = _MatrixUtility._transformPoints(matrix, _getPoints(rect));

                // xxs and yys stay index-aligned, because _farthestPoint receives the coordinates
                // as two parallel lists.
                var xxs = points.map(a => a.x).ToList();
                var yys = points.map(a => a.y).ToList();

                IVector2d vector;

                if (_option.position == AnnotationPosition.Inside)
                {
                    vector = _Vector2dUtility._farthestPoint(xxs, yys, info.yDir);
                }
                    
                else
                {
                    vector = _Vector2dUtility._farthestPoint(xxs, yys, info.yDir._reverse());
                }
                
                return DrawingFactory.buildPoint(vector._x, vector._y);
            }

            /// <summary>
            /// Candidates in order: top center, left middle, right middle, bottom center. Example:
            /// a box with left 10, top 0, width 20, height 10, right 30 and bottom 10 gives (20,0),
            /// (10,5), (30,5), (20,10).
            /// </summary>
            private List<IPoint> _getPoints(IRectangle rect)
            {
                return new List<IPoint>()
                {
                    DrawingFactory.buildPoint(rect.left + rect.width / 2, rect.top),
                    DrawingFactory.buildPoint(rect.left, rect.top + rect.height / 2),
                    DrawingFactory.buildPoint(rect.right, rect.top + rect.height / 2),
                    DrawingFactory.buildPoint(rect.left + rect.width / 2, rect.bottom),
                };
            }
    }
}
