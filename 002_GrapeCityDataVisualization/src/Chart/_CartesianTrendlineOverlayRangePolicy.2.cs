/*
 * Computes the bounding x and y range of all trendline item views in a cartesian overlay,
 * optionally clipped to given bounds. Each item's paired x and y lists are scanned for points
 * inside the bounds, their extremes are found, and these are merged across items into one range
 * object.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Element;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianTrendlineOverlayRangePolicy : IOverlayRangePolicy
    {
        private readonly ITrendlineCartesianOverlayView _overlayView;

        /// <summary>
        /// Each bound is inclusive and a null bound leaves that side open. Example: with startX 4,
        /// one item with xs [1,5], ys [2,8] and another with xs [3,9], ys [0,4] keep only (5,8) and
        /// (9,4), giving minX 5, maxX 9, minY 4, maxY 8.
        /// </summary>
        public IOverlayRange getOverlayRange(double? startX = default(double?), double? endX = default(double?), double? startY = default(double?), double? endY = default(double?))
        {
            _OverlayRange range = new _OverlayRange();
            // Stays false until some item contributes a point; if none does, the range is returned
            // as newly constructed.
            bool hasValue = false;
            List<ITrendlineCartesianOverlayItemView> itemViews = _overlayView._itemViews().asArray();
            for (int index = 0; index < itemViews.Count; index++)
            {
                ITrendlineCartesianOverlayItemView itemView = itemViews.get(index);
                List<double> xs = itemView._xs();
                List<double> ys = itemView._ys();
                // An item with a null or empty list on either axis is skipped without error.
                if (xs != null && ys != null && xs.Count != 0 && ys.Count != 0)
                {
                    // Equal lengths are required because xs[j] and ys[j] form one point; a
                    // mismatch throws with both counts.
                    if (xs.Count != ys.Count)
                    {
                        throw new RuntimeError(ErrorCode._Exceptions__expression_xsysLengthNotEqual, new object[] { xs.Count, ys.Count });
                    }
                    double? maxTempX = null;
                    double? minTempX = null;
                    double? maxTempY = null;
                    double? minTempY = null;
                    for (int j = 0; j < xs.Count; j++)
                    {
                        double x = xs.get(j);
                        double y = ys.get(j);
                        if ((startX != null && x < startX)
                            || (endX != null && x > endX)
                            || (startY != null && y < startY)
                            || (endY != null && y > endY))
                        {
                            continue;
                        }
                        maxTempX = maxTempX != null ? Math.max(maxTempX, x) : x;
                        minTempX = minTempX != null ? Math.min(minTempX, x) : x;
                        maxTempY = maxTempY != null ? Math.max(maxTempY, y) : y;
                        minTempY = minTempY != null ? Math.min(minTempY, y) : y;
                    }
                    // All four are set together, so this is false only when every point of the
                    // item fell outside the bounds.
                    if (maxTempX != null && minTempX != null && maxTempY != null && minTempY != null)
                    {
                        if (!hasValue)
                        {
                            range.maxX = maxTempX;
                            range.minX = minTempX;
                            range.maxY = maxTempY;
                            range.minY = minTempY;
                            hasValue = true;
                        }
                        else
                        {
                            // After the first contributing item the extremes are only widened; a
                            // null field falls back to the item's own value.
                            range.maxX = Math.max(range.maxX != null ? range.maxX.Value : maxTempX.Value, maxTempX.Value);
                            range.minX = Math.min(range.minX != null ? range.minX.Value : minTempX.Value, minTempX.Value);
                            range.maxY = Math.max(range.maxY != null ? range.maxY.Value : maxTempY.Value, maxTempY.Value);
                            range.minY = Math.min(range.minY != null ? range.minY.Value : minTempY.Value, minTempY.Value);
                        }
                    }
                }
            }
            return range;
        }

        public _CartesianTrendlineOverlayRangePolicy(ITrendlineCartesianOverlayView overlayView)
        {
            _overlayView = overlayView;
        }
    }
}
