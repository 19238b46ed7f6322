/*
 * Stock variant of the fitted-function trendline item view, used for fits such as linear or
 * polynomial with an optional forecast; the fitting itself comes from the Cartesian base class.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockFunctionalTrendlineOverlayItemView : _CartesianFunctionalTrendlineOverlayItemView
    {
        public _StockFunctionalTrendlineOverlayItemView(ITrendlineCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, _FunctionalTrendline trendLine, ITrendlineForecastOption forecast)
            : base(overlayView, overlayGroupView, slice, trendLine, forecast)
        {
        }
        /// <summary>
        /// The y value of each point is the high, low, open or close chosen by the slice's value
        /// field, as read by the stock extractor.
        /// </summary>
        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            return _StockPointDataExtractor.extract(_cartesianTrendlineOverlayView()._getCartesianPlotView(), slice, slice._valueField());
        }
    }
}
