/*
 * Builds a data label definition for a plot from a text option and a plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelDefinitionBuilder : IQueryInterface
    {
        IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption);
    }
}
