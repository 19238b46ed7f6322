/*
 * Draws one gridline as an arc around a center point and answers hit tests against it. The arc
 * path is built once in the constructor from the center, radius, start angle and sweep angle, and
 * that same path is used for drawing and for hit testing. _shape returns a separate arc shape with
 * a padded width. Hit testing only runs at the matching z level and falls back to the base class
 * when the point is not on the arc.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _CircleGridLineView : _BaseGridLineView {

        private readonly IPoint _center;
        private readonly double _radius;
        private readonly double _startAngle;
        private readonly double _sweepAngle;
        /// <summary>
        /// Built once in the constructor, so later changes to style or geometry do not reach it.
        /// </summary>
        private readonly IPathGraphicsShape shape;

        public _CircleGridLineView(IAxisView axisView, double tick, bool isMajor, IPoint center, double radius, double startAngle, double sweepAngle) : base(axisView, tick, isMajor) {
            _center = center;
            _radius = radius;
            _startAngle = startAngle;
            _sweepAngle = sweepAngle;
            shape = new _PathGraphicsShape(
              _PathBuilder._defaultPathBuilder._buildArc(center.x, center.y, radius, startAngle, sweepAngle),//path
              PathFillType.Nonzero,//pathFillType
              LineCap.Butt,//lineCap
              LineJoin.Miter, //lineJoin
              _buildStyle()//style
            );
        }

        public override void _unvisualizeGridline(List<double>? otherAxisLinePositions) {

        }

        protected override IShape _shape() {
            // Widths below 28 are raised to 28, so a width of 2 becomes 28 and a width of 40 stays
            // 40.
            var width = _width < 14 * 2 ? (14 * 2) : _width;
            return new _ArcShape(_center, _radius, _radius, width, _startAngle, _sweepAngle);
        }

        protected override _BaseShape _hitTestShape() {
            return null;
        }

        protected override void _drawView(IRender render, IRenderContext context) {
            // The group name depends only on isMajor, which keeps major and minor gridlines in
            // separate groups.
            render.drawGroup(isMajor ? "MajorGridLines" : "MinorGridLines", null, null, a => {
                shape._draw(a);
            });
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            // Views on another z level return null without any geometry test.
            if (_zLevel != currentZLevel) {
                return null;
            }

            if (shape._contains(point.x, point.y)) {
                var hitResult = new HitTestResult(point, this, this, ElementType.GridLine, null);
                // A hit that the prediction rejects returns null here and does not fall through to
                // the base class.
                if (prediction != null && !prediction.predicate(hitResult)) {
                    return null;
                }

                return hitResult;
            }

            // Reached only when the point lies outside the arc path.
            return base._hitTest(point, currentZLevel, prediction);
        }
    }
}
