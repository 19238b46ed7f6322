/*
 * Parses a string into a Date using a given format string.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDateParser
    {
        Date parse(string value, string format);
    }
}
