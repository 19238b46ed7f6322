/*
 * The base for filled trackers builds its default fill style on first request and reuses that same
 * object for later draws of the same instance.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public abstract class _TrackArea : _Tracker {
        IStyle _defaultStyle;

        public _TrackArea(ITrackerOption option) : base(option) {

        }

        protected IStyle _getDefaultStyle() {
            if (this._defaultStyle == null) {
                this._defaultStyle = _StyleUtility._buildFillStyle(0, "");
            }

            return this._defaultStyle;
        }

    }
}
