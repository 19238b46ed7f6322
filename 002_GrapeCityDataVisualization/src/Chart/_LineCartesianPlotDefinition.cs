/*
 * Part of the line cartesian plot definition. It builds encodings with the line/scatter encodings
 * builder and creates a line plot view only when the plot data is cartesian; for any other data it
 * returns null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _LineCartesianPlotDefinition<TOwner> :
        _BaseCartesianPlotDefinition<TOwner>,
        ILineCartesianPlotDefinition
        where TOwner : ILayoutDefinition
    {
        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            return new _LineScatterCartesianEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            return plotData is ICartesianPlotData ? new _LineCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData) : null;
        }
    }
}
