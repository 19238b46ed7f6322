/*
 * The base for chart trackers stores the option given at construction, exposes it read-only, and
 * defines draw and contains as overridable defaults.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public abstract class _Tracker : ITracker {

        #region ITracker

        private ITrackerOption _option;

        public ITrackerOption option {
            get {
                return _option;
            }
            private set {
                _option = value;
            }
        }
        #endregion
        public _Tracker(ITrackerOption option) {
            this.option = option;
        }

        /// <summary>
        /// Does nothing here; subclasses do the painting.
        /// </summary>
        public virtual void draw(IRender render) {

        }

        /// <summary>
        /// Returns false by default, so a tracker that does not override this is never hit.
        /// </summary>
        public virtual bool contains(IPoint pt) {
            return false;
        }
    }
}
