/*
 * Parses a string into a Date with no format argument.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDateStringParser
    {
        Date _parseDate(string value);
    }
}
