/*
 * Filters an object value given its key, returning a bool.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFilter : IQueryInterface
    {
        bool filter(object value, string key);
    }
}
