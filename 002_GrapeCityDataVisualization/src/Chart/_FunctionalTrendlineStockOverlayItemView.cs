/*
 * A functional trendline overlay item for stock series. The trendline, the forecast option and the
 * overlay views pass straight to the cartesian base. Only data extraction is replaced, so that the
 * fitted function uses the slice's stock price rather than a plain series value.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, TOwnerView> : _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, ITrendlineOverlayOption where TDefinition : class, ITrendlineDefinition
        where TOwnerView : class, ITrendlineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _FunctionalTrendlineStockOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, _FunctionalTrendline trendLine, ITrendlineForecastOption forecast) : base(overlayView, overlayGroupView, slice, trendLine, forecast)
        {
        }

        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            // The plot view is passed so that the extractor can check its ShowNulls setting. The
            // slice's value field chooses high, low, open or close for each point's y value.
            return _StockPointDataExtractor.extract(this._owner._getCartesianPlotView(), slice, slice._valueField());
        }
    }
}
