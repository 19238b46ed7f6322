/*
 * Turns a stock overlay slice into parallel x and y lists for trendline fitting. Each unfiltered
 * point with a usable price adds its axis x value and its price. The point view goes at the same
 * index, so fitted results can be mapped back to points. The slice's field name decides which
 * price is read.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPointDataExtractor 
    {
        public static IXyPoints extract(ICartesianPlotView plotView, _CartesianOverlayDataSlice slice, string stockField)
        {
            var stockPointViews = slice._pointViews().asArray<IStockPointView>();
            // A slice with no points yields null rather than an empty point set.
            if (stockPointViews == null || stockPointViews.Count == 0)
            {
                return null;
            }

            var xs = new List<double?>();
            var ys = new List<double?>();
            // No need to plus display indexes.
            var pointViewList = new List<ICartesianPointView>();

            foreach (var pointView in stockPointViews)
            {
                // Filtered points add nothing, so xs, ys and points always stay the same length.
                if (!pointView._isFiltered())
                {
                    var stockValue = _getValue(plotView, pointView, stockField);
                    // A point without a price is skipped unless nulls are shown as zeros. In that
                    // case _getValue has already turned the missing price into 0.
                    if (stockValue.HasValue)
                    {
                        xs.push(_CartesianPointDataExtractor.getAxisXValue(pointView));
                        ys.push(stockValue);
                        pointViewList.push(pointView);
                    }
                }
            }
            return new _XyPoints 
            {
                xs = xs,
                ys = ys,
                points = pointViewList
            };
        }

        private static double? _getValue(ICartesianPlotView plotView, IStockPointView pointView, string stockField) 
        {
            double? value = null;
            // The field name is matched against the four slice names. An unknown name leaves the
            // value null.
            if (stockField == _TrendlineOverlayConstants._extractDataName_HighLow) 
            {
                value = pointView.high;
            }
            else if (stockField == _TrendlineOverlayConstants._extractDataName_LowHigh) 
            {
                value = pointView.low;
            }
            else if (stockField == _TrendlineOverlayConstants._extractDataName_OpenClose) 
            {
                value = pointView.open;
            }
            else if (stockField == _TrendlineOverlayConstants._extractDataName_CloseOpen) 
            {
                value = pointView.close;
            }

            // Under ShowNulls.Zeros a missing price becomes 0. For example, a point with no close
            // is fitted at y = 0 instead of being left out.
            if (!value.HasValue && plotView._showNulls() == GrapeCity.DataVisualization.Options.ShowNulls.Zeros) 
            {
                value = 0;
            }

            return value;
        }
    }
}
