/*
 * Draws one gridline as a polyline through points set at given angles on a circle of _radius
 * around _center, and supplies a band-shaped polygon for hit testing. points() turns each angle
 * into a point using cos and sin. _hitTestShape builds a ring-like polygon between an inner and an
 * outer radius around that line. _drawView layers styles in a fixed order: it clears them, then
 * applies the default grid style, then the axis style, then the line style from options. It then
 * draws the points with fill turned off.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _PolygonalGridLineView : _BaseGridLineView {

        private readonly List<double> _angles;
        private readonly IPoint _center;
        private readonly double _radius;

        public _PolygonalGridLineView(IAxisView axisView, double tick, bool isMajor, IPoint center, double radius, List<double> angles) : base(axisView, tick, isMajor) {
            _center = center;
            _radius = radius;
            _angles = angles;
        }

        public override void _unvisualizeGridline(List<double>? otherAxisLinePositions) {

        }

        /// <summary>
        /// One point per angle: x = cx + cos(a)*r and y = cy + sin(a)*r. For example, angle 0 with
        /// r 100 and center (50,50) gives (150,50). Null angles give an empty list.
        /// </summary>
        private List<IPoint> points() {
            var r = _radius;
            var angles = _angles;
            var points = new List<IPoint>();
            if (angles != null) {
                for (var angle = 0; angle < angles.Count; angle++) {
                    var i2 = angles[angle];
                    var x = Math.cos(i2) * r + _center.x;
                    var y = Math.sin(i2) * r + _center.y;
                    points.push(DrawingFactory.buildPoint(x, y));
                }
            }

            return points;
        }

        protected override IShape _shape() {

            return new _PolygonalLineShape(_center, _radius, _angles, _width);
        }

        protected override _BaseShape _hitTestShape() {
            var angles = _angles;
            var points = new List<IPoint>();

            // Uses the same 28-unit minimum width as the arc gridline.
            var width = _width < 14 * 2 ? (14 * 2) : _width;

            // Half the width goes on each side of the line. With radius 100 and width 28, the band
            // runs from radius 86 to 114.
            var innerR = _radius - width / 2;
            var outerR = _radius + width / 2;


            // With two or fewer angles no points are added, and the result is an empty polygon.
            if (angles.Count > 2) {
                // Walks the outer ring forward and then the inner ring backward, so the outline
                // goes once around the band without crossing itself.
                for (var angle = 0; angle < angles.Count; angle++) {
                    var i2 = angles[angle];
                    var x = Math.cos(i2) * outerR + _center.x;
                    var y = Math.sin(i2) * outerR + _center.y;
                    points.push(DrawingFactory.buildPoint(x, y));
                }

                for (var angle = angles.Count - 1; angle >= 0; angle--) {
                    var i2 = angles[angle];
                    var x = Math.cos(i2) * innerR + _center.x;
                    var y = Math.sin(i2) * innerR + _center.y;
                    points.push(DrawingFactory.buildPoint(x, y));
                }
            }

            return new _PolygonShape(points);
        }

        protected override void _drawView(IRender render, IRenderContext context) {
            string groupName;
            // Paired with restoreTransform at the end, so the style changes below stay inside this
            // call.
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            if (isMajor) {
                _StyleUtility._applyStyle(render, _defaultMajorGridStyle());
                _applyAxisStyle(render);
                _OptionUtility._applyLineStyleFromStyleOption(render, _majorGridStyle());
                groupName = "MajorGridLines";
            } else {
                _StyleUtility._applyStyle(render, _defaultMinorGridStyle());
                _applyAxisStyle(render);
                _OptionUtility._applyLineStyleFromStyleOption(render, _minorGridStyle());
                groupName = "MinorGridLines";
            }
            // Computed before drawGroup so the lambda only draws.
            var linePoints = points();
            render.drawGroup(groupName, null, null, a => {
                // The fill is saved and set to none so the polyline is not filled. It is then
                // restored for whatever is drawn next on the same render.
                var oldFill = a.fill;
                _StyleUtility._applyFill(a, _CssColor._none());
                // The render takes the x and y coordinates as two separate arrays.
                a.drawLines(linePoints.map(x => x.x), linePoints.map(y => { return y.y; }), null, null);
                _StyleUtility._applyFill(a, oldFill);
            });
            render.restoreTransform();
        }
    }
}
