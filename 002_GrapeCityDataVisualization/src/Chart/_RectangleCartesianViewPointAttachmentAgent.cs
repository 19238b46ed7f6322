/*
 * Computes where a data label attaches to a rectangular cartesian point view, and which directions
 * it uses. _filter accepts only annotation positions, and only when the plot's axis mode is
 * Cartesian. pointAttachmentInfo then passes the placement and position to _getPointInfo. That
 * method takes the view's rectangle and collapses it to a zero-size box at its center when the
 * view is hidden. It then either picks the edge midpoint chosen by _farthestPoint for a
 * placement-dependent direction or, for Center, keeps the center. The axes directions are passed
 * along as the last two attach info vectors.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _RectangleCartesianViewPointAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView : ICartesianPointView
    {
        protected readonly TPointView _pointView;

        public _RectangleCartesianViewPointAttachmentAgent(TPointView pointView)
        {
            _pointView = pointView;
        }

        public override bool _filter(IQueryInterface obj)
        {
            // The axis-mode test runs before the type test, so a non-cartesian plot rejects every
            // object.
            if (_pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode() != AxisMode.Cartesian)
                return false;

            return (obj as IAnnotationPosition) != null;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            var pos = obj as IAnnotationPosition;

            if (pos != null)
            {
                return _getPointInfo(_pointView, pos.placement, pos.position);
            }

            return null;
        }

        private _PointAttachInfo _getPointInfo(TPointView view, Placement placement, AnnotationPosition position)
        {
            var rect = _getRectangle(view);

            // A hidden view still yields an attach point: with a zero-size box, every candidate
            // equals the center of where its rectangle would be.
            if (!view._isVisible())
            {
                rect = DrawingFactory.buildRectangle(rect.center.x, rect.center.y, 0, 0);
            }

            // Point-specific directions win over axis directions whenever the point supplies them,
            // and each of x and y is chosen on its own.
            var pointerDir = AnnotationLib._PointAutoDirectionBuilder(view);

            var axesDirection = AnnotationLib._getXYDirection(view._getCartesianSeriesView()._getCartesianGroupView());

            IVector2d xDir = null;

            IVector2d yDir = null;

            IPoint point = rect.center;

            // find the furthest point 
            if (position != AnnotationPosition.Center)
            {
                // xxs and yys are parallel lists describing top center, bottom center, left middle
                // and right middle, in that order.
                var xxs = new List<double>()
                {
                    (rect.left + rect.width / 2), (rect.left + rect.width / 2), rect.left, rect.right
                };

                var yys = new List<double>()
                {
                    rect.top, rect.bottom, (rect.top + rect.height / 2), (rect.top + rect.height / 2)
                };

                // Only Auto takes its directions from the point or the axes; the fixed placements
                // use directly built vectors.
                switch (placement)
                {
                    case Placement.Auto:
                        xDir = (pointerDir.xDir != null) ? pointerDir.xDir : axesDirection.xDir;
                        yDir = (pointerDir.yDir != null) ? pointerDir.yDir : axesDirection.yDir;

                        break;
                    case Placement.Top:

                        yDir = _Vector2dFactory._buildVerticalVector();

                        xDir = _Vector2dFactory._buildHorizontalVector();

                        break;

                    case Placement.Left:

                        yDir = _Vector2dFactory._buildVector(0.25, 0);

                        xDir = _Vector2dFactory._buildVerticalVector();

                        break;

                    case Placement.Right:

                        yDir = _Vector2dFactory._buildHorizontalVector();

                        xDir = _Vector2dFactory._buildVector(0, 1);

                        break;

                    case Placement.Bottom:

                        yDir = _Vector2dFactory._buildVector(0, 1);

                        xDir = _Vector2dFactory._buildVector(0.25, 0);

                        break;
                    default:
                        break;
                }

                // The candidate that _farthestPoint picks for yDir becomes the attach point; in
                // the Center branch below, the point stays at the rectangle center.
                var far_point = _Vector2dUtility._farthestPoint(xxs, yys, yDir);

                point = DrawingFactory.buildPoint(far_point._x, far_point._y);
            }
            // select direction according to point's properties 
            else
            {
                xDir = (pointerDir.xDir != null) ? pointerDir.xDir : axesDirection.xDir;
                yDir = (pointerDir.yDir != null) ? pointerDir.yDir : axesDirection.yDir;
            }

            // The chosen directions come first and the axes directions last, unchanged, whatever
            // the placement.
            return new _PointAttachInfo(point, xDir, yDir, axesDirection.xDir, axesDirection.yDir);
        }
    }
}
