/*
 * Builds a plot definition from a plot list layout definition, a plot option and a build context
 * that carries coordinate system definitions.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDefinitionBuilder : IQueryInterface
    {
        IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context);
    }
}
