/*
 * Draws a circular arc tracker by stroking a donut whose inner and outer radii are equal, centred
 * at (cx, cy) and spanning sweep from startAngle. Hit tests use a separate shape through
 * _ShapeUtil, not the arc itself.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _RadialTrackLine : _TrackLine {
        readonly double _cx;
        readonly double _cy;
        readonly double _radius;
        readonly double _startAngle;
        readonly double _sweep;
        readonly _BaseShape _region;

        public _RadialTrackLine(ITrackerOption option, double cx, double cy, double radius, double startAngle, double sweep, _BaseShape region) : base(option) {
            this._cx = cx;
            this._cy = cy;
            this._radius = radius;
            this._startAngle = startAngle;
            this._sweep = sweep;
            this._region = region;
        }

        public override void draw(IRender render) {
            double radius;

            var option = this.option;
            radius = this._radius;
            render.beginTransform();

            // Fill is set to none before stroking so the ring shows only its outline, not a fill
            // taken from the render's current state.
            render.fill = _CssColor._none();
            _StyleUtility._applyStrokeStyle(render, this._getDefaultStyle());
            _OptionUtility._applyLineStyleFromStyleOption(render, option.style);
            // Passing radius twice gives a ring of zero thickness. With a radius of 50, both edges
            // lie at 50, leaving a single stroked arc.
            render.drawDonut(this._cx, this._cy, radius, radius, this._startAngle, this._sweep);

            render.restoreTransform();
        }

        public override bool contains(IPoint point) {
            return _ShapeUtil._shapeContainsPoint(this._region, point);
        }
    }
}
