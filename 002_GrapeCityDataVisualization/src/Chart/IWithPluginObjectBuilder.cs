/*
 * Exposes the builder used to create plugin objects.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithPluginObjectBuilder
    {
        IPluginObjectBuilder _pluginObjectBuilder { get; }
    }
}
