/*
 * Draws a filled rectangular tracker at a fixed location and size, and answers hit tests against a
 * separately supplied region. The fill starts from the base class's lazily built default style,
 * and the option's style is then applied on top of it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _CartesianTrackArea : _TrackArea {
        readonly IPoint _location;
        readonly ISize _size;
        readonly IRectangle _region;

        public _CartesianTrackArea(ITrackerOption option, IPoint location, ISize size, IRectangle region) : base(option) {
            this._location = location;
            this._size = size;
            this._region = region;
        }

        public override void draw(IRender render) {
            var option = this.option;

            render.beginTransform();

            _StyleUtility._applyFillStyle(render, this._getDefaultStyle());
            // This is applied after the default so that any fill value the option sets takes
            // precedence.
            _OptionUtility._applyFillStyleFromStyleOption(render, option.style);
            render.drawRect(this._location.x, this._location.y, this._size.width, this._size.height);

            render.restoreTransform();
        }

        /// <summary>
        /// The test uses _region, not the drawn rectangle, so the clickable area can differ from
        /// the painted one.
        /// </summary>
        public override bool contains(IPoint pt) {
            return this._region.contains(pt);
        }
    }
}
