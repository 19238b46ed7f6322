/*
 * Computes the bounding box of the points that Cartesian annotation items place on an overlay, for
 * use as an overlay range. getOverlayRange walks every annotation item view of the overlay view
 * given to the constructor, pairs the x and y lists of each Cartesian item index by index, drops
 * points outside the optional bounds, and widens the range per axis. X and Y are tracked
 * independently, so a point with one NaN coordinate still counts on the other axis.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianAnnotationOverlayRangePolicy : IOverlayRangePolicy
    {
        /// <summary>
        /// Each bound is inclusive and a null bound leaves that side open. Example: points (1,5),
        /// (3,NaN), (2,7) with startX = 2 drop (1,5); (3,NaN) sets minX = maxX = 3 and leaves Y
        /// alone; (2,7) lowers minX to 2 and sets minY = maxY = 7.
        /// </summary>
        public IOverlayRange getOverlayRange(double? startX = null, double? endX = null, double? startY = null, double? endY = null)
        {
            _OverlayRange overlayRange = new _OverlayRange();
            // Items are processed in the order the overlay view lists them, but the result does
            // not depend on that order.
            using (List<IAnnotationOverlayItemView>.Enumerator enumerator = this._overlayView._getAnnotationOverlayItemViews().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IAnnotationOverlayItemView current = enumerator.Current;
                    if (current is ICartesianOverlayItemView)
                    {
                        IAnnotationCartesianOverlayItemView annotationCartesianOverlayItemView = current as IAnnotationCartesianOverlayItemView;
                        List<double> list = annotationCartesianOverlayItemView._xs();
                        List<double> list2 = annotationCartesianOverlayItemView._ys();
                        // An item with a null x or y list adds nothing to the range.
                        if (list != null)
                        {
                            if (list2 != null)
                            {
                                // The lists are paired by position, so unequal lengths cannot be
                                // matched and raise a RuntimeError carrying both counts.
                                if (list.Count != list2.Count)
                                {
                                    throw new RuntimeError(ErrorCode.JS_Error, new object[]
                                    {
                                        list.Count,
                                        list2.Count
                                    });
                                }
                                for (int i = 0; i < list.Count; i++)
                                {
                                    double x = ArrayExtension.@get(list, i);
                                    double y = ArrayExtension.@get(list2, i);
                                    // A NaN coordinate fails every comparison here, so it passes
                                    // these filters and is excluded only by the NaN checks below.
                                    if (startX != null && x < startX)
                                    {
                                        continue;
                                    }
                                    if (endX != null && x > endX)
                                    {
                                        continue;
                                    }
                                    if (startY != null && y < startY)
                                    {
                                        continue;
                                    }
                                    if (endY != null && y > endY)
                                    {
                                        continue;
                                    }
                                    if (!Functions.isNaN(x))
                                    {
                                        // The first non-NaN x seeds both ends, so minX and maxX
                                        // are null together or set together.
                                        if (overlayRange.minX == null)
                                        {
                                            overlayRange.minX = new double?(x);
                                            overlayRange.maxX = new double?(x);
                                        }
                                        else
                                        {
                                            // Both ends are already set at this point, so the 0.0
                                            // fallback is not reached.
                                            double maxX = _Utility._toNonNullNumber(overlayRange.maxX, 0.0);
                                            double minX = _Utility._toNonNullNumber(overlayRange.minX, 0.0);
                                            // Because minX never exceeds maxX, a value above maxX
                                            // cannot also be below minX, and the else branch is
                                            // enough.
                                            if (x > maxX)
                                            {
                                                overlayRange.maxX = new double?(x);
                                            }
                                            else if (x < minX)
                                            {
                                                overlayRange.minX = new double?(x);
                                            }
                                        }
                                    }

                                    if (!Functions.isNaN(y))
                                    {
                                        if (overlayRange.minY == null)
                                        {
                                            overlayRange.minY = new double?(y);
                                            overlayRange.maxY = new double?(y);
                                        }
                                        else
                                        {
                                            double maxY = _Utility._toNonNullNumber(overlayRange.maxY, 0.0);
                                            double minY = _Utility._toNonNullNumber(overlayRange.minY, 0.0);
                                            if (y > maxY)
                                            {
                                                overlayRange.maxY = new double?(y);
                                            }
                                            else if (y < minY)
                                            {
                                                overlayRange.minY = new double?(y);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // When no point survives, the range comes back with minX and minY still null.
            return overlayRange;
        }

        public _CartesianAnnotationOverlayRangePolicy(IAnnotationCartesianOverlayView overlayView)
        {
            this._overlayView = overlayView;
        }

        private readonly IAnnotationCartesianOverlayView _overlayView;
    }
}
