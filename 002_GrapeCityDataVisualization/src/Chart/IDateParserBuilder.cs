/*
 * Returns an IDateParser built for the given type string.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDateParserBuilder : IQueryInterface
    {
        IDateParser buildDateParser(string type);
    }
}
