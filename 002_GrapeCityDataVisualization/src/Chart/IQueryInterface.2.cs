/*
 * Looks up another interface of an object by its string name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryInterface
    {
        IQueryInterface queryInterface(string name);
    }
}
