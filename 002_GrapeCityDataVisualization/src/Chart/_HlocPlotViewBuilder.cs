/*
 * Creates the view for a high-low-open-close plot when the definition has that kind, and returns
 * null for any other definition.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPlotViewBuilder : IPlotViewBuilder
    {
        public IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition, IPlotDataModel plotData)
        {
            // The data model is passed as a cartesian plot data model; a model of another type
            // arrives in the view as null.
            var hlocPlotDefinition = plotDefinition as IHlocPlotDefinition;
            if (hlocPlotDefinition != null)
            {
                return new _HlocPlotView<IPlotListLayoutView>(
                    layoutView,
                    hlocPlotDefinition,
                    plotData as ICartesianPlotData);
            }
            return null;
        }
    }
}
