/*
 * Returns an IQueryInterface for a given name string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryInterface
    {
        IQueryInterface queryInterface(string name);
    }
}
