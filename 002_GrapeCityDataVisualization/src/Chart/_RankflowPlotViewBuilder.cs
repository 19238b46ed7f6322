/*
 * Creates a rankflow view when the layout view is present, the option type is rankflow, the
 * definition is a rankflow definition and the data is a parallel data model. It returns null on
 * any mismatch.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowPlotViewBuilder : IPlotViewBuilder
    {
        public IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition, IPlotDataModel plotData)
        {
            if (layoutView != null)
            {
                // Reading `_plotOption` before any cast check means a null definition throws once
                // the layout view is non-null.
                if (plotDefinition._plotOption.type == ChartTypes.rankflow)
                {
                    if (plotDefinition as IRankflowPlotDefinition != null)
                    {
                        if (plotData as IParallelPlotDataModel != null)
                        {
                            var rankflowPlotDefinition = plotDefinition as IRankflowPlotDefinition;
                            var parallelPlotData = plotData as IParallelPlotDataModel;

                            // A rankflow definition is paired with parallel plot data; no separate
                            // rankflow data model is required.
                            return new _RankflowPlotView<IPlotListLayoutView>(layoutView, rankflowPlotDefinition, parallelPlotData);
                        }
                    }
                }
            }
            return null;
        }

    }
}
