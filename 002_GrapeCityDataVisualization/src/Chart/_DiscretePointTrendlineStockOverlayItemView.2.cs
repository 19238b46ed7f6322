/*
 * Draws a discrete-point trendline, such as a moving average, over stock data. The inherited item
 * view does all the trendline work. Only the step that turns a data slice into x/y points is
 * replaced: it goes through the stock point extractor, which gets the owner's cartesian plot view
 * and the value field the slice was cut by.
 */
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.Chart.Utilities;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, TOwnerView>
        : _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, ITrendlineOverlayOption
        where TDefinition : class, ITrendlineDefinition
        where TOwnerView : class, ITrendlineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {

        public _DiscretePointTrendlineStockOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            _CartesianOverlayDataSlice slice,
            _DiscretePointTrendline trendLine
        ) : base(overlayView, overlayGroupView, slice, trendLine)
        {
        }

        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            // The slice's own value field is passed in, so each slice gives points for the single
            // field it was sliced by and not for the whole set of stock values.
            return _StockPointDataExtractor.extract(this._owner._getCartesianPlotView(), slice, slice._valueField());
        }
    }
}
