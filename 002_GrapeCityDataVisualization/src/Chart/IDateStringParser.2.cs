/*
 * Declares a parser that turns a string into a date without the format argument that IDateParser
 * takes.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDateStringParser
	{
		GrapeCity.DataVisualization.TypeScript.Date _parseDate(string value);
	}
}
