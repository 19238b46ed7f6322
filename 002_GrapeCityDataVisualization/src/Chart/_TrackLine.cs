/*
 * The base for stroked trackers builds its default stroke style once per instance on first request
 * and returns it unchanged afterwards.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public abstract class _TrackLine : _Tracker {
        IStyle _defaultStyle;

        public _TrackLine(ITrackerOption option) : base(option) {

        }

        protected IStyle _getDefaultStyle() {
            if (this._defaultStyle == null) {
                this._defaultStyle = _StyleUtility._buildStrokeStyle(1, "", 1);
            }

            return this._defaultStyle;
        }

    }
}
