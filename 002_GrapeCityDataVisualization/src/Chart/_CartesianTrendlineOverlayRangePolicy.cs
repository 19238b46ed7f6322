/*
 * Computes the bounding x and y range of the trendline item views in a cartesian overlay,
 * optionally keeping only points inside given bounds. Each item's paired xs and ys are scanned for
 * its own extremes, and those are merged into one _OverlayRange that grows to cover every
 * contributing item.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianTrendlineOverlayRangePolicy : IOverlayRangePolicy
    {
        private readonly ITrendlineCartesianOverlayView _overlayView;

        public _CartesianTrendlineOverlayRangePolicy(ITrendlineCartesianOverlayView overlayView)
        {
            _overlayView = overlayView;
        }

        // 获取包含Overlay在内的IOverlayRange
        public IOverlayRange getOverlayRange(double? startX = null, double? endX = null, double? startY = null, double? endY = null)
        {
            var overlayRange = new _OverlayRange();

            // Set true once the first item has written its extremes; after that each further item
            // widens the range instead of replacing it.
            var isInvalid = false;

            foreach (var itemView in this._overlayView._itemViews().asArray<ITrendlineCartesianOverlayItemView>())
            {
                var xs = itemView._xs();
                var ys = itemView._ys();
                // Items with a null or empty list are skipped; lists of different lengths throw,
                // because values are read in pairs by index.
                if (xs?.Count > 0 && ys?.Count > 0)
                {
                    if (xs.Count != ys.Count)
                    {
                        throw new RuntimeError(ErrorCode._Unmatch_Array_Error, xs.Count, ys.Count);
                    }

                    double? maxX = default;
                    double? minX = default;
                    double? maxY = default;
                    double? minY = default;

                    for (var i = 0; i < xs.Count; ++i)
                    {
                        var valueX = xs[i];
                        var valueY = ys[i];
                        // Each bound is optional and inclusive: a point equal to startX is kept,
                        // and a null bound filters nothing.
                        if (startX != null && valueX < startX)
                        {
                            continue;
                        }

                        if (endX != null && valueX > endX)
                        {
                            continue;
                        }

                        if (startY != null && valueY < startY)
                        {
                            continue;
                        }

                        if (endY != null && valueY > endY)
                        {
                            continue;
                        }

                        // Each extreme starts from the first kept point; if every point is
                        // filtered out they stay null and the item adds nothing.
                        maxX = Math.max(maxX == null ? valueX : maxX.Value, valueX);
                        minX = Math.min(minX == null ? valueX : minX.Value, valueX);
                        maxY = Math.max(maxY == null ? valueY : maxY.Value, valueY);
                        minY = Math.min(minY == null ? valueY : minY.Value, valueY);
                    }

                    if (maxX != null && minX != null && maxY != null && minY != null)
                    {
                        if (!isInvalid)
                        {
                            overlayRange.maxX = maxX;
                            overlayRange.minX = minX;
                            overlayRange.maxY = maxY;
                            overlayRange.minY = minY;
                            isInvalid = true;
                        }
                        else
                        {
                            // Union of ranges: item A with x from 1 to 5 and item B with x from 3
                            // to 9 give minX 1 and maxX 9.
                            overlayRange.maxX = Math.max(overlayRange.maxX.Value, maxX.Value);
                            overlayRange.minX = Math.min(overlayRange.minX.Value, minX.Value);
                            overlayRange.maxY = Math.max(overlayRange.maxY.Value, maxY.Value);
                            overlayRange.minY = Math.min(overlayRange.minY.Value, minY.Value);
                        }
                    }
                }
            }

            // When no item contributed, the range keeps the values it was constructed with.
            return overlayRange;
        }
    }
}
