/*
 * Plugin described by a name, a type and a double priority.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlugin : IQueryInterface
    {
        string name { get; }
        string type { get; }
        double priority { get; }
    }
}
