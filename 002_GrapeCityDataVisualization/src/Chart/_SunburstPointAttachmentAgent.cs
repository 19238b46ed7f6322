/*
 * Places a data label on a sunburst segment at the middle of its angular sweep. The radius depends
 * on the position: midway between the inner and outer radius for Center, the inner radius for
 * Inside, and the outer radius otherwise. The attach info's directions come from that mid angle:
 * the radial unit vector, and the vector turned a quarter turn from it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _SunburstPointAttachmentAgent : _PointAttachmentAgent
    {
        private readonly ISunburstPointView _pointView;

        protected ISunburstPointView _view()
        {
            return _pointView;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            var pos = obj as IAnnotationPosition;

            if (pos != null)
            {
                return _getPointInfo(_view(), pos.position);
            }

            return null;
        }

        public _SunburstPointAttachmentAgent(ISunburstPointView pointView)
        {
            this._pointView = pointView;
        }

        protected _PointAttachInfo _getPointInfo(ISunburstPointView view, AnnotationPosition position)
        {
            // Example: start 0 and sweep π/2 give π/4. With inner radius 20, outer radius 60 and
            // Center, the radius is 40, so the point lies at the center plus (28.28, 28.28).
            double angle = view._getStartAngle() + view._getSweepAngle() / 2;

            double radius;
            if (position == AnnotationPosition.Center)
            {
                radius = view._getInnerRadius() + (view._getRadius() - view._getInnerRadius()) / 2;
            }
            else if (position == AnnotationPosition.Inside)
            {
                radius = view._getInnerRadius();
            }
            else
            {
                radius = view._getRadius();
            }

            var point = DrawingFactory.buildPoint(view._getCenter().x + Math.cos(angle) * radius, view._getCenter().y + Math.sin(angle) * radius);

            var xDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));

            var yDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2));

            // The radial vector xDir is passed in both y slots and the tangential yDir in both x
            // slots, so the attach info's y direction points outward along the mid angle.
            return new _PointAttachInfo(point, yDir, xDir, yDir, xDir);
        }
    }
}
