/*
 * Declares a date parser that reads a string with a format, and a builder that creates a parser
 * for a type string.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDateParser
	{
		GrapeCity.DataVisualization.TypeScript.Date parse(string value, string format);
	}

	public interface IDateParserBuilder : IQueryInterface
	{
		IDateParser buildDateParser(string type);
	}
}
