/*
 * Turns the point views of a cartesian overlay data slice into parallel lists of x values, y
 * values, point views and original positions for overlay calculations. extract walks the slice's
 * points, reads y through getAxisYValue, and reads x either from the point's x position or through
 * getAxisXValue via the series' group view.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointDataExtractor
    {
        public static IXyPoints extract(_CartesianOverlayDataSlice slice, bool isOriginValue = false, bool useXPos = false)
        {
            List<double?> xs;
            List<ICartesianPointView> points;
            List<double> index;

            var pointViews = slice._pointViews();
            // No point views gives null rather than an empty result; if points exist but all are
            // dropped, the lists come back empty.
            if (pointViews == null || pointViews.Count == 0)
            {
                return null;
            }

            xs = new List<double?>();
            points = new List<ICartesianPointView>();
            index = new List<double>();
            var ys = new List<double?>();
            // index keeps each kept point's position in the full list, so it still maps back to
            // pointViews after filtering; if point 1 is filtered, kept points 0 and 2 record 0 and
            // 2.
            for (var i = 0d; i < pointViews.Count; ++i)
            {
                var pointView = pointViews[(int)i];
                if (!pointView._isFiltered())
                {
                    var yValue = getAxisYValue(pointView, isOriginValue, slice.isLower, slice.isRange);

                    var xValue = default(double?);
                    if (useXPos)
                    {
                        xValue = pointView._getXPos();
                    }
                    else
                    {
                        xValue = getAxisXValue(pointView);
                    }
                    // Points with a null or NaN x are dropped, but a null y is kept, so ys can
                    // hold nulls.
                    if (xValue != null && !double.IsNaN(xValue.Value))
                    {
                        xs.Add(xValue);
                        points.Add(pointView);
                        ys.Add(yValue);
                        index.Add(i);
                    }
                }
            }

            IXyPoints result = new _XyPoints();
            result.xs = xs;
            result.ys = ys;
            result.points = points;
            result.index = index;
            return result;
        }

        public static double? getAxisYValue(ICartesianPointView pointView, bool isOriginValue, bool useLower, bool isRange = false)
        {
            var numberStackValue = pointView._getDisplayValue();
            if (numberStackValue == null)
            {
                return null;
            }

            // For a range slice, the lower series reads the previous end and the upper series
            // reads value, whatever isOriginValue is.
            if (isRange)
            {
                if (useLower)
                {
                    return numberStackValue.previous;
                }
                else
                {
                    return numberStackValue.value;
                }
            }

            if (!isOriginValue)
            {
                return numberStackValue.value;
            }

            // Origin value removes stacking: a displayed value of 10 stacked on a previous of 4
            // returns 6, with a fallback of 0 used for a null value.
            double? previous = numberStackValue.previous;
            if (previous != null)
            {
                var value = _Utility._toNonNullNumber(numberStackValue.value, 0);
                return value - previous.Value;
            }
            else
            {
                return numberStackValue.value;
            }
        }

        public static double? getAxisXValue(ICartesianPointView pointView)
        {
            return pointView._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(pointView);
        }
    }
}
