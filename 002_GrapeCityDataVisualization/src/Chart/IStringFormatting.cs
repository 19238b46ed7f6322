/*
 * Formats a data value with a format string and an optional type, or gives the default format for
 * a data type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public partial interface IStringFormatting
    {
        string format(string format , DataValueType value, string type = null);
        string defaultFormat(DataType dataType, bool? percentage);
    }
}
