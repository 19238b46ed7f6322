// Copies kept out of the build, moved unchanged from _CartesianPointDataExtractor.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Core.Models;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Turns an overlay data slice into parallel lists of x values, y values, point views and
    /// positions.
    /// </summary>
    public class _CartesianPointDataExtractor
    {
        public static IXyPoints extract(_CartesianOverlayDataSlice slice, bool isOriginValue = false, bool useXPos = false)
        {
            var pointViews = slice._pointViews();
            // Null is returned when the slice has no point views.
            if (pointViews == null || pointViews.Count == 0)
            {
                return null;
            }
            List<double?> xValues = new List<double?>();
            List<ICartesianPointView> points;
            List<double?> yValues;
            List<double> index;
            points = new List<ICartesianPointView>();
            yValues = new List<double?>();
            index = new List<double>();
            for (double i = 0; i < pointViews.Count; i++)
            {
                ICartesianPointView pointView = pointViews.get(i);
                // Filtered points, points with a null x and points with a NaN x are skipped, while
                // a null y is kept. This keeps xs, ys, points and index the same length.
                if (pointView._isFiltered())
                {
                    continue;
                }
                double? yValue = getAxisYValue(pointView, isOriginValue, slice.isLower, slice.isRange);
                double? xValue = null;
                // useXPos takes x from the point's x position instead of the group's x scale
                // value.
                if (useXPos)
                {
                    xValue = pointView._getXPos();
                }
                else
                {
                    xValue = getAxisXValue(pointView);
                }
                if (xValue == null)
                {
                    continue;
                }
                if (!Functions.isNaN(xValue))
                {
                    xValues.Add(xValue);
                    yValues.Add(yValue);
                    points.Add(pointView);
                    // index holds each kept point's position in the slice. For three points with
                    // the second filtered, index is [0, 2].
                    index.Add(i);
                }
            }
            return new XyPoints
            {
                xs = xValues,
                ys = yValues,
                points = points,
                index = index
            };
        }

        public static double? getAxisYValue(ICartesianPointView pointView, bool isOriginValue, bool useLower, bool isRange = false)
        {
            // Reads the point's stacked display value and returns null when there is none.
            INumberStackValue stackValue = pointView._getDisplayValue();
            if (stackValue != null)
            {
                // Range slices return previous for the lower side and value otherwise.
                if (isRange)
                {
                    if (useLower)
                    {
                        return stackValue.previous;
                    }
                    else
                    {
                        return stackValue.value;
                    }

                }
                else
                {
                    // With isOriginValue and a previous present, the point's own share is
                    // returned, with a missing value counting as 0. For example, value 10 over
                    // previous 4 gives 6.
                    if (isOriginValue)
                    {
                        var preValue = stackValue.previous;
                        if (preValue != null)
                        {
                            var originValue = stackValue.value != null ? stackValue.value.Value : 0;
                            var tempY = preValue != null ? preValue : 0;
                            return originValue - tempY;
                        }
                    }
                }
                // In every other case the stacked value itself is returned.
                return stackValue.value;
            }
            return null;
        }

        public static double? getAxisXValue(ICartesianPointView pointView)
        {
            // The x value is whatever the point's group maps it to on its x scale.
            return pointView._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(pointView);
        }
    }
}
