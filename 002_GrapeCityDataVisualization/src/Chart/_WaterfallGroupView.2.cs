/*
 * Bar group view for waterfall plots that makes every series view a waterfall series view; the
 * index argument is not used.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallGroupView : _BarCartesianGroupView
    {
        public _WaterfallGroupView(ICartesianPlotView ownerView, ICartesianGroupData dataModel) : base(ownerView, dataModel)
        {

        }

        protected override IBarCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _WaterfallSeriesView(this, data);
        }
    }
}
