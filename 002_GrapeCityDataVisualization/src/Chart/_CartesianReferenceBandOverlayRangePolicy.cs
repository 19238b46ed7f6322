/*
 * Reports the range that a reference band covers on one axis, clipped to an optional window. Start
 * and end are ordered into min and max first, so a reversed band works the same way. When the
 * option's axis is the enum default, X fields are set; otherwise Y fields are set.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianReferenceBandOverlayRangePolicy : IOverlayRangePolicy
    {
        private readonly IReferenceBandCartesianOverlayView _overlayView;

        public IOverlayRange getOverlayRange(double? startX = default, double? endX = default, double? startY = default, double? endY = default)
        {
            _OverlayRange output = new _OverlayRange();
            IReferenceBandOverlayOption refBandOption = _overlayView._getReferenceBandOverlayOption();
            // Ordering handles `start > end`. For example, start 10 and end 4 give max 10 and min
            // 4.
            double max = Math.max(_overlayView._start(), _overlayView._end());
            double min = Math.min(_overlayView._start(), _overlayView._end());
            if (refBandOption.axis == default(ReferenceBandOverlayAxis))
            {
                // Each bound is reported only if it lies in the window. With window 0 to 8, min 4
                // is set but max 10 is left unset on the output.
                if (this.IsInRange(max, startX, endX))
                {
                    output.maxX = max;
                }
                if (this.IsInRange(min, startX, endX))
                {
                    output.minX = min;
                }
            }
            else
            {
                if (this.IsInRange(max, startY, endY))
                {
                    output.maxY = max;
                }
                if (this.IsInRange(min, startY, endY))
                {
                    output.minY = min;
                }
            }
            return output;
        }

        public _CartesianReferenceBandOverlayRangePolicy(IReferenceBandCartesianOverlayView overlayView)
        {
            _overlayView = overlayView;
        }

        /// <summary>
        /// Both limits are inclusive, and a null limit leaves that side open. With no limits at
        /// all, every value is in range.
        /// </summary>
        private bool IsInRange(double value, double? start, double? end)
        {
            if (start != null)
            {
                if (value < start)
                {
                    return false;
                }
            }
            if (end != null)
            {
                if (value > end)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
