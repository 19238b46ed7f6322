/*
 * Holds a plugin together with a _withoutOption flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPluginModel
    {
        IPlugin _plugin { get; }
        bool _withoutOption { get; }
    }
}
