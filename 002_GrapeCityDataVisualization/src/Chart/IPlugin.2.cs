/*
 * Plugin with a name, a type and a double priority, queryable by interface.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlugin:IQueryInterface
    {
        string name { get; }
        string type { get; }
        double priority { get; }
    }
}
