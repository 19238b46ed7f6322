/*
 * Draws a straight tracker line from _point1 to _point2 with fill cleared, using the default
 * stroke overlaid by the option's line style. Unlike the Cartesian line, hit testing goes through
 * _ShapeUtil against any _BaseShape instead of a rectangle.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _TrackStraightLine : _TrackLine {
        readonly IPoint _point1;
        readonly IPoint _point2;
        readonly _BaseShape _region;

        public _TrackStraightLine(ITrackerOption option, IPoint p1, IPoint p2, _BaseShape region) : base(option) {
            this._point1 = p1;
            this._point2 = p2;
            this._region = region;
        }

        public override void draw(IRender render) {
            IPoint lastPiont;
            ITrackerOption option;

            lastPiont = this._point2;
            option = this.option;

            render.beginTransform();

            // Fill is set to none so that only the stroke settings below apply to this line.
            render.fill = _CssColor._none();
            _StyleUtility._applyStrokeStyle(render, _getDefaultStyle());
            _OptionUtility._applyLineStyleFromStyleOption(render, option.style);
            render.drawLine(this._point1.x, this._point1.y, lastPiont.x, lastPiont.y);

            render.restoreTransform();
        }

        public override bool contains(IPoint point) {
            return _ShapeUtil._shapeContainsPoint(this._region, point);
        }
    }
}
