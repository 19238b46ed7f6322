/*
 * Turns an object into a typed string object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringifyable : IQueryInterface
    {
        IStringObject _stringify();
    }
}
