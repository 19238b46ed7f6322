/*
 * Builds a legend item rule of a given type for a plot.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICustomLegendItemRuleBuilder : IQueryInterface
    {
        ICustomLegendItemRule buildRule(IPlotDefinition plotDefinition, string type);
    }
}
