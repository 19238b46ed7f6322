/*
 * Creates a radial line view for a plot of type lineRadial whose definition and data both use the
 * parallel model. Otherwise it returns null. As with the other checks, the casts come before
 * `_plotOption`, so a null definition yields null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineRadialParallelPlotViewBuilder : IPlotViewBuilder
    {
        public IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition, IPlotDataModel plotData)
        {
            if (plotDefinition as IParallelPlotDefinition != null && plotData as IParallelPlotDataModel != null && plotDefinition._plotOption.type == ChartTypes.lineRadial && layoutView != null)
            {
                var parallelPlotDefinition = plotDefinition as IParallelPlotDefinition;
                var valueDefinitions = parallelPlotDefinition._getValueDefinitions();
                // The view needs at least one value definition, and it must be a parallel value
                // encoding; only index zero is inspected.
                if (valueDefinitions != null && valueDefinitions.Length != 0 && valueDefinitions[0] as IParallelValueEncodingDefinition != null)
                {
                    return new _LineRadialParallelPlotView<IPlotListLayoutView>(layoutView, parallelPlotDefinition, plotData as IParallelPlotDataModel);
                }
            }

            return null;
        }

    }
}
