/*
 * Creates an XY line view for a lineXy plot whose definition and data both use the parallel model.
 * Any failed check returns null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelPlotViewBuilder : IPlotViewBuilder
    {
        public IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition,IPlotDataModel plotData)
        {
            if (layoutView != null)
            {
                // With a non-null layout view, a null plotDefinition throws here, because its type
                // is read before any cast check.
                if (plotDefinition._plotOption.type == ChartTypes.lineXy)
                {
                    if (plotDefinition as IParallelPlotDefinition != null)
                    {
                        if (plotData as IParallelPlotDataModel != null)
                        {
                            // No value definitions are inspected here, so the view receives
                            // whatever the parallel definition holds.
                            var parallelPlotDefinition = plotDefinition as IParallelPlotDefinition;
                            var parallelPlotData = plotData as IParallelPlotDataModel;

                            return new _LineXyParallelPlotView<IPlotListLayoutView>(layoutView, parallelPlotDefinition, parallelPlotData);
                        }
                    }
                }
            }
            return null;
        }

    }
}
