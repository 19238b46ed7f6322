/*
 * Builds and draws the axis line of a radial axis. _layout chooses the shape: a vertical
 * orientation gives an arc around (cx, cy), and any other orientation gives a straight segment
 * along the start angle, running from the inner radius to the outer radius. In both cases the
 * shape is offset by half the line width so that one edge lines up with the axis geometry.
 * _drawView draws whatever the last _layout built, so _layout must run first.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _RadialAxisLineView : _BaseAxisLineView<IRadialAxisView>, IAxisLineView {
        /// <summary>
        /// Null until _layout runs; each later _layout call replaces it.
        /// </summary>
        private IGraphicsShape _lineShape;

        public _RadialAxisLineView(IRadialAxisView axisView) : base(axisView) {
        }

        private IRadialAxisView _axisView() {
            return _owner;
        }

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
            double axisLineWidth = _getAxisLineWidth();
            // The Near position puts the arc just outside the outer radius and moves the segment
            // to one side of its ray.
            bool isOutsideMirrorAxis = _axisView()._position() == AxisPosition.Near;
            bool isArcShape = _axisView()._getDefinition()._orientation == Orientation.Vertical;
            double cx = _axisView()._cx, cy = _axisView()._cy;
            var lineStyle = _buildStyle();
            if (isArcShape) {
                // _innerRadius acts as a fraction of _radius here. With radius 100, innerRadius
                // 0.3 and width 2, Near gives 101 and other positions give 30 - 1 = 29.
                double radius = (isOutsideMirrorAxis ? _axisView()._radius + axisLineWidth / 2 : _axisView()._radius * _axisView()._innerRadius - axisLineWidth / 2);
                if (radius < 0) {
                    radius = 0;
                }

                double? originRadius = _axisView()._getOriginRadius();
                // An origin radius replaces the clamped value and is not clamped itself.
                if (originRadius != null) {
                    radius = (double)originRadius + axisLineWidth / 2;
                }

                double startAngle = _axisView()._startAngle();
                double sweepAngle = _axisView()._sweep;
                // Mirroring flips the sweep. When the direction is not forward, the start also
                // moves by the sweep: start 0 and sweep 90 become start 90 and sweep -90, which
                // covers the same arc traced backwards.
                if (_axisView()._isMirror() == true) {
                    sweepAngle = _axisView()._sweep * -1;
                    if (_axisView()._getIsForwardDirection() != true) {
                        startAngle = _axisView()._startAngle() - _axisView()._sweep * -1;
                    }
                }
                var path = _PathBuilder._defaultPathBuilder._buildArc(cx, cy, radius, startAngle, sweepAngle);
                _lineShape = new _PathGraphicsShape(path, PathFillType.Nonzero, LineCap.Butt, LineJoin.Miter, lineStyle);
            } else {
                var startAngle = _axisView()._startAngle();
                // An origin angle, when present, replaces the start angle for the segment.
                var originAngle = _axisView()._getOriginAngle();
                if (originAngle != null) {
                    startAngle = (double)originAngle;
                }

                double x1;
                double y1;
                double x2;
                double y2;
                // The half-width offset runs at right angles to the ray: (sin, -cos)*w/2 for Near
                // and the opposite direction otherwise. At angle 0 with width 2, Near shifts y by
                // -1 and other positions shift it by +1, while x runs from cx + innerRadius*radius
                // to cx + radius.
                if (isOutsideMirrorAxis) {
                    x1 = cx + Math.sin(startAngle) * axisLineWidth / 2 + Math.cos(startAngle) * _axisView()._innerRadius * _axisView()._radius;
                    x2 = cx + Math.sin(startAngle) * axisLineWidth / 2 + Math.cos(startAngle) * _axisView()._radius;
                    y1 = cy - Math.cos(startAngle) * axisLineWidth / 2 + Math.sin(startAngle) * _axisView()._innerRadius * _axisView()._radius;
                    y2 = cy - Math.cos(startAngle) * axisLineWidth / 2 + Math.sin(startAngle) * _axisView()._radius;
                    _lineShape = new _LineGraphicsShape(x1, y1, x2, y2, lineStyle);
                } else {
                    x1 = cx - Math.sin(startAngle) * axisLineWidth / 2 + Math.cos(startAngle) * _axisView()._innerRadius * _axisView()._radius;
                    x2 = cx - Math.sin(startAngle) * axisLineWidth / 2 + Math.cos(startAngle) * _axisView()._radius;
                    y1 = cy + Math.cos(startAngle) * axisLineWidth / 2 + Math.sin(startAngle) * _axisView()._innerRadius * _axisView()._radius;
                    y2 = cy + Math.cos(startAngle) * axisLineWidth / 2 + Math.sin(startAngle) * _axisView()._radius;
                    _lineShape = new _LineGraphicsShape(x1, y1, x2, y2, lineStyle);
                }
            }
        }

        protected override void _drawView(IRender render, IRenderContext context) {
            // Nothing is drawn if _layout has not yet built a shape.
            if (_lineShape == null) {
                return;
            }

            _lineShape._draw(render);
        }
    }
}
