/*
 * Reports how far a reference band reaches along its axis, so the chart can take it into account
 * when it works out axis ranges. The band's start and end are first ordered into min and max. Each
 * bound is reported only if it falls inside the optional window given for the band's axis. The
 * window for the other axis is ignored.
 */
using System;
using System.Runtime;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart {
    public class _CartesianReferenceBandOverlayRangePolicy : IOverlayRangePolicy {
        private readonly IReferenceBandCartesianOverlayView _overlayView;
        public IOverlayRange getOverlayRange(double? startX = null, double? endX = null, double? startY = null, double? endY = null) {
            var range = new _OverlayRange();
            Options.IReferenceBandOverlayOption option = this._overlayView._referenceBandOverlayDefinition()._getReferenceBandOverlayOption();
            // Ordering start and end makes a reversed band, such as start 8 and end 3, behave the
            // same as 3 to 8.
            var max = GrapeCity.DataVisualization.TypeScript.Math.max(this._overlayView._start(), this._overlayView._end());
            var min = GrapeCity.DataVisualization.TypeScript.Math.min(this._overlayView._start(), this._overlayView._end());
            if (option.axis == Options.AxisType.X) {
                // Example: min 3, max 8 and the window 0 to 5 give only minX = 3, because 8 lies
                // outside, so maxX stays unset.
                if (this._isInRange(max, startX, endX))
                    range.maxX = max;
                if (this._isInRange(min, startX, endX))
                    range.minX = min;
            }
            else {
                if (this._isInRange(max, startY, endY))
                    range.maxY = max;
                if (this._isInRange(min, startY, endY))
                    range.minY = min;
            }
            return range;
        }
        public _CartesianReferenceBandOverlayRangePolicy(IReferenceBandCartesianOverlayView overlayView) {
            this._overlayView = overlayView;
        }
        /// <summary>
        /// Both ends are inclusive, and a null bound means that side has no limit. The &amp;&amp;
        /// parts bind before ||, so each comparison is made only when its own bound is present.
        /// </summary>
        bool _isInRange(double value, double? min, double? max) {
            if (!(min == null) && value < min || !(max == null) && value > max)
                return false;
            return true;
        }
    }

}
