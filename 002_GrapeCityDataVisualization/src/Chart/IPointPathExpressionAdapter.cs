/*
 * Returns the value of a point path property for a given name, for use when a point path
 * expression is evaluated.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointPathExpressionAdapter : IQueryInterface
    {
        object _getPointPathPropertyValue(string pointPathPropertyName);
    }
}
