/*
 * The overlay range is found by folding the data coordinates of every cartesian annotation item
 * into one bounding box. Each item supplies paired x and y lists. Points outside the optional
 * start and end limits are skipped. Non-NaN coordinates then widen the min and max independently
 * per axis.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using static GrapeCity.DataVisualization.TypeScript.Ts;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianAnnotationOverlayRangePolicy : IOverlayRangePolicy
    {
        /// <summary>
        /// The limits are inclusive and each applies only when given. Example: with xs [3, 1, 5],
        /// ys [2, NaN, 4] and no limits, x ends with min 1 and max 5, and y ends with min 2 and max
        /// 4, because NaN is skipped. An item with no points, or no items at all, leaves every
        /// bound null.
        /// </summary>
        public IOverlayRange getOverlayRange(double? startX = null, double? endX = null, double? startY = null, double? endY = null)
        {
            var result = new _OverlayRange();
            foreach (var overlayItemView in _overlayView._getAnnotationOverlayItemViews())
            {
                if (overlayItemView is ICartesianOverlayItemView)
                {
                    var cartesianOverlayItemView = overlayItemView as ICartesianAnnotationOverlayItemView;
                    var xs = cartesianOverlayItemView._xs();
                    var ys = cartesianOverlayItemView._ys();
                    // An item whose `_xs` or `_ys` is null is ignored rather than treated as an
                    // error. Lists of unequal length are an error.
                    if (xs != null && ys != null)
                    {
                        if (xs.Count != ys.Count)
                        {
                            throw new RuntimeError(ErrorCode.AnnotationCountNotMatch, xs.Count, ys.Count);
                        }
                        else
                        {
                            for (var j = 0; j < xs.Count; j++)
                            {
                                var x = xs.get(j);
                                var y = ys.get(j);
                                
                                // NaN compares false against every limit, so a NaN coordinate
                                // passes these filters. It is dropped only by the `isNaN` checks
                                // below.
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
                                if (!isNaN(x))
                                {
                                    // The `?? 0` defaults are only read once `minX` has been set.
                                    // The first accepted x seeds both bounds, so a single point
                                    // yields min equal to max.
                                    var maxX = result.maxX ?? 0;
                                    var minX = result.minX ?? 0;
                                    if (result.minX == null)
                                    {
                                        result.minX = x;
                                        result.maxX = x;
                                    }
                                    else if (x > maxX)
                                    {
                                        result.maxX = x;
                                    }
                                    else if (x < minX)
                                    {
                                        result.minX = x;
                                    }
                                }
                                if (!isNaN(y))
                                {
                                    var maxY = result.maxY ?? 0;
                                    var minY = result.minY ?? 0;
                                    if (result.minY == null)
                                    {
                                        result.minY = y;
                                        result.maxY = y;
                                    }
                                    else if (y > maxY)
                                    {
                                        result.maxY = y;
                                    }
                                    else if (y < minY)
                                    {
                                        result.minY = y;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        private readonly IAnnotationCartesianOverlayView _overlayView;

        public _CartesianAnnotationOverlayRangePolicy(IAnnotationCartesianOverlayView overlayView)
        {
            this._overlayView = overlayView;
        }
    }
}
