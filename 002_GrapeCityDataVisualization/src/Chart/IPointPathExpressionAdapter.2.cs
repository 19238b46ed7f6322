/*
 * Adapter that returns the value of a point path property by name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointPathExpressionAdapter: IQueryInterface
    {
        object _getPointPathPropertyValue(string pointPathPropertyName);
    }
}
