/*
 * Scatter plot definition that builds its encodings with the shared line/scatter encodings builder
 * and creates a scatter plot view for Cartesian plot data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <inheritdoc />
    public class _ScatterCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>
        where TOwner : class, ILayoutDefinition
    {
        /// <inheritdoc />
        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            return (new _LineScatterCartesianEncodingsDefinitionBuilder())._buildEncodingsDefinition(this, option);
        }

        /// <inheritdoc />
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // Only ICartesianPlotData yields a view; any other plot data, including null, returns
            // null.
            switch (plotData)
            {
                case ICartesianPlotData pd:
                    return new _ScatterCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
                default:
                    return null;
            }
        }
    }
}
