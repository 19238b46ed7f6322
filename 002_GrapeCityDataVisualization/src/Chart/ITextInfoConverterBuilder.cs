/*
 * Builds a text info converter from a plugin configuration option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextInfoConverterBuilder : IQueryInterface
    {
        ITextInfoConverter _build(GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }
}
