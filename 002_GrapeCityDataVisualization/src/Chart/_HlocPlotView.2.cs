/*
 * Plot view for HLOC plots that extends the stock plot view; each cartesian group in the plot data
 * becomes an HLOC group view owned by this plot view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPlotView<TOwnerView> : _BaseStockPlotView<TOwnerView>, IHlocPlotView where TOwnerView : IPlotListLayoutView
    {
        public _HlocPlotView(TOwnerView layoutView, IHlocPlotDefinition definition, ICartesianPlotData plotData) : base(layoutView, definition, plotData)
        {
        }

        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _HlocGroupView(this, data);
        }
    }
}
