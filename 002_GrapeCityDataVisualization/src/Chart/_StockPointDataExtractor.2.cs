/*
 * Turns the stock point views of one overlay data slice into the parallel x and y lists that
 * trendline fitting uses. extract walks the points in order, skips filtered ones and asks
 * getYValue for the chosen price. The plot view's null mode then decides whether a missing price
 * drops the point or counts as zero.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPointDataExtractor
    {
        public static IXyPoints extract(ICartesianPlotView plotView, _CartesianOverlayDataSlice slice, string stockField)
        {
            var pointViews = slice._pointViews().asArray<IStockPointView>();
            // A slice with no stock points gives null, not an empty point set.
            if (pointViews == null || pointViews.Count == 0)
            {
                return null;
            }
            var xs = new List<double?>();
            var ys = new List<double?>();
            var points = new List<ICartesianPointView>();
            foreach (var point in pointViews)
            {
                if (point._isFiltered())
                {
                    continue;
                }
                var yValue = getYValue(plotView, point, stockField);
                // All three lists grow together, so index i of xs, ys and points always describes
                // the same point; points with no usable y are left out entirely.
                if (yValue != null)
                {
                    xs.push(_CartesianPointDataExtractor.getAxisXValue(point));
                    ys.push(yValue);
                    points.push(point);
                }
            }
            var result = new XyPoints();
            ((IXyPoints)result).xs = xs;
            ((IXyPoints)result).ys = ys;
            ((IXyPoints)result).points = points;
            return result;
        }
        static double? getYValue(ICartesianPlotView plotView, IStockPointView pointView, string stockField)
        {
            double? value = null;
            // A field that matches none of the four names leaves value null.
            if (stockField == _StockValueFields.high)
            {
                value = pointView.high;
            }
            else if (stockField == _StockValueFields.low)
            {
                value = pointView.low;
            }
            else if (stockField == _StockValueFields.open)
            {
                value = pointView.open;
            }
            else if (stockField == _StockValueFields.close)
            {
                value = pointView.close;
            }
            // Under the Zero null mode a missing price becomes 0, so a point with a null close is
            // still used at y = 0 instead of being dropped.
            if (value == null && plotView._showNulls() == _NullMode.Zero)
            {
                value = 0;
            }
            return value;
        }
    }
}
