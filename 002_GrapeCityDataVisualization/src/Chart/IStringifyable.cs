/*
 * Queryable object that can turn itself into a typed string object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface IStringifyable : IQueryInterface
    {
        IStringObject _stringify();
    }
}
