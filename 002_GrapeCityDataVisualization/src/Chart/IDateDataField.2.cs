/*
 * Declares a date-typed data field that supplies the parser for its date strings.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	// 日期型
	public interface IDateDataField : IDataField
	{
		IDateStringParser _dateParser();
	}
}
