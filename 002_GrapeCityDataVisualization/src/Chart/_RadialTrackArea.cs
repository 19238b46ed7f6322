/*
 * Draws a filled donut-sector tracker and hit-tests against a second donut shape. The painted
 * sector comes from _area, while contains checks _region, so the two shapes may differ.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _RadialTrackArea : _TrackArea {
        readonly _DonutShape _region;
        readonly _DonutShape _area;

        public _RadialTrackArea(ITrackerOption option, _DonutShape area, _DonutShape region) : base(option) {
            this._region = region;
            this._area = area;
        }

        public override void draw(IRender render) {
            var option = this.option;
            var area = this._area;

            render.beginTransform();

            _StyleUtility._applyFillStyle(render, this._getDefaultStyle());
            // This is applied after the default fill so that any values the option sets win.
            _OptionUtility._applyFillStyleFromStyleOption(render, option.style);
            render.drawDonut(area.center.x, area.center.y, area.radius, area.innerRadius, area.startAngle, area.sweepAngle);

            render.restoreTransform();
        }

        public override bool contains(IPoint point) {
            return _ShapeUtil._shapeContainsPoint(this._region, point);
        }
    }
}
