/*
 * Trendline item view for moving-average style (discrete point) trendlines on stock plots; it
 * keeps the Cartesian base behaviour and only changes how a slice's points are read.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockDiscretePointTrendlineOverlayItemView : _CartesianDiscretePointTrendlineOverlayItemView
    {
        public _StockDiscretePointTrendlineOverlayItemView(ITrendlineCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, _DiscretePointTrendline trendLine)
            : base(overlayView, overlayGroupView, slice, trendLine)
        {
        }
        /// <summary>
        /// Points come from the stock extractor, which reads the price named by the slice's value
        /// field.
        /// </summary>
        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            return _StockPointDataExtractor.extract(_cartesianTrendlineOverlayView()._getCartesianPlotView(), slice, slice._valueField());
        }
    }
}
