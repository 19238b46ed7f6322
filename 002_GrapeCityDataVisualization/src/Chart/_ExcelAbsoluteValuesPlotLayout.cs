/*
 * Stacks bar series by absolute value: for each x index a running total of |value| is kept across
 * series in list order. Each point's display value becomes the total after it, and its previous
 * display value becomes the total before it. For example, values 3 then -2 at one x give display
 * values 3 and 5, with the second's previous set to 3.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelAbsoluteValuesPlotLayout : _BarPlotLayout
    {
        protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            var map = new _Map<double?, double?>();
            foreach (var seriesView in seriesViews)
            {
                foreach (ICartesianPointView pointView in seriesView._filterPointViews())
                {
                    double? xValueIndex = pointView._getXValueIndex();
                    double? lowerLimit = map._get(xValueIndex);
                    // The first point at an x index has no entry, so its previous display value is
                    // left untouched.
                    if (lowerLimit != null)
                    {
                        pointView._setPreviousDisplayValue(lowerLimit);
                    }
                    double upperLimit = abs(pointView._value());
                    if (lowerLimit != null)
                    {
                        upperLimit = (double)lowerLimit + upperLimit;
                    }
                    map._set(xValueIndex, upperLimit);
                    pointView._setDisplayValue(upperLimit);
                }
            }
        }
    }
}
