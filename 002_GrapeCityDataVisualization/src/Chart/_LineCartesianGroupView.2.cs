/*
 * Line-chart group view that keeps the cartesian base behaviour and only chooses the series view
 * type.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineCartesianGroupView : _BaseCartesianGroupView<ICartesianPlotView, ILineCartesianSeriesView>
    {
        public _LineCartesianGroupView(ICartesianPlotView ownerView, ICartesianGroupData dataModel) : base(ownerView, dataModel)
        {

        }
        /// <summary>
        /// Index is ignored; every series becomes a line series view.
        /// </summary>
        protected override ILineCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _LineCartesianSeriesView(this, data);
        }

    }
}
