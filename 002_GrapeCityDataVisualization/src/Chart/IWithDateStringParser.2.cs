/*
 * Declares an object that supplies a parser for date strings.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithDateStringParser
    {
        IDateStringParser _getDateStringParser();
    }
}
