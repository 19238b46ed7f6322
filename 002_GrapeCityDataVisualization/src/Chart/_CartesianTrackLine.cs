/*
 * Draws a straight tracker line between two points and reports hit tests against a rectangle given
 * at construction, not against the line itself. The default stroke is applied first, and the
 * option's line style then overrides it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _CartesianTrackLine : _TrackLine {
        readonly IPoint _point1;
        readonly IPoint _point2;
        readonly IRectangle _region;

        public _CartesianTrackLine(ITrackerOption option, IPoint p1, IPoint p2, IRectangle region) : base(option) {
            this._point1 = p1;
            this._point2 = p2;
            this._region = region;
        }

        public override void draw(IRender render) {
            var option = this.option;

            render.beginTransform();

            _StyleUtility._applyStrokeStyle(render, this._getDefaultStyle());
            // Order matters here: swapping these two lines could let the default overwrite the
            // option's line settings.
            _OptionUtility._applyLineStyleFromStyleOption(render, option.style);
            render.drawLine(this._point1.x, this._point1.y, this._point2.x, this._point2.y);

            render.restoreTransform();
        }

        public override bool contains(IPoint pt) {
            return this._region.contains(pt);
        }
    }
}
