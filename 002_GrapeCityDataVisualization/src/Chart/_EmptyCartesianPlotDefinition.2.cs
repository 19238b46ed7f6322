/*
 * Defines an empty cartesian plot that is built from a layout, a data schema and plot options,
 * passing null as the base's fourth argument. Its _createPlotView returns an
 * _EmptyCartesianPlotView only for cartesian plot data and null for any other data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EmptyCartesianPlotDefinition<TOwner> :
        _BaseCartesianPlotDefinition<TOwner>,
        IEmptyCartesianPlotDefinition
        where TOwner : class, ILayoutDefinition
    {
        public _EmptyCartesianPlotDefinition(
            TOwner layoutDefinition,
            IDataSchema schema,
            IPlotOption option
        )
            : base(
                layoutDefinition,
                schema,
                option,
                null
            )
        {
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            return plotData is ICartesianPlotData ? new _EmptyCartesianPlotView(ownerView, this, plotData as ICartesianPlotData) : null;
        }
    }
}
