/*
 * Exposes the parser used for date strings.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithDateStringParser
    {
        IDateStringParser _getDateStringParser();
    }
}
