/*
 * Splits a series' point views into the slices that trendline overlays are computed over. A
 * multi-value HLOC stock encoding produces four slices, one per price, each named by a trendline
 * constant that _StockPointDataExtractor maps back to that price. Any other case returns the whole
 * series as one slice named by the value definition's identifier.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockOverlayDataSlicer : _CartesianOverlayDataSlicer
    {
        protected override List<_CartesianOverlayDataSlice> _sliceValues(List<ICartesianPointView> pointViews, ICartesianSeriesView seriesView, IValueEncodingDefinition valueDefinition, bool multiValues)
        {
            var slices = new List<_CartesianOverlayDataSlice>();

            // Both conditions are needed. A single-value or non-HLOC definition falls through to
            // the single-slice branch.
            if (multiValues && valueDefinition is IHlocStockValueEncodingDefinition)
            {
                // 1) High/Low #TrendlineOverlay
                var stockPointViews = pointViews.asArray<IStockPointView>();
                // Points whose price for this slice is NaN are dropped, so the four slices can
                // differ in size. For example, if two of five points lack an open price, the
                // open/close slice holds three points.
                slices.push(new _CartesianOverlayDataSlice(stockPointViews.filter(x => !Functions.isNaN(x.high)).asArray<ICartesianPointView>(), _TrendlineOverlayConstants._extractDataName_HighLow, seriesView, false, false));

                // 2) Low/High #TrendlineOverlay
                slices.push(new _CartesianOverlayDataSlice(stockPointViews.filter(x => !Functions.isNaN(x.low)).asArray<ICartesianPointView>(), _TrendlineOverlayConstants._extractDataName_LowHigh, seriesView, false, false));

                // 3) Open/Close #TrendlineOverlay
                slices.push(new _CartesianOverlayDataSlice(stockPointViews.filter(x => !Functions.isNaN(x.open)).asArray<ICartesianPointView>(), _TrendlineOverlayConstants._extractDataName_OpenClose, seriesView, false, false));

                // 4) Close/Open #TrendlineOverlay
                slices.push(new _CartesianOverlayDataSlice(stockPointViews.filter(x => !Functions.isNaN(x.close)).asArray<ICartesianPointView>(), _TrendlineOverlayConstants._extractDataName_CloseOpen, seriesView, false, false));
            }
            else
            {
                // The point views are passed through unchanged and nothing is filtered here.
                slices.push(new _CartesianOverlayDataSlice(pointViews, valueDefinition._getIdentifier(), seriesView, false, false));
            }
            return slices;
        }
    }
}
