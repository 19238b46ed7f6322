/*
 * Value that renders itself as a string from a format and a type.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IValue : IQueryInterface
    {
        string _toString(string format, string type);
    }
}
