/*
 * Declares an object that exposes the plugin object builder it holds.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithPluginObjectBuilder
    {
        IPluginObjectBuilder _pluginObjectBuilder { get; }
    }
}
