/*
 * Wraps a plugin together with a flag for whether it comes without an option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPluginModel
    {
        IPlugin _plugin { get; }
        bool _withoutOption { get; }
    }
}
