/*
 * Turns either a raw data value or an IValue into display text, using a format, a format type and
 * string formatting together.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextInfoConverter
    {
        string _convertDataValue(DataValueType value, string format, string formatType, IStringFormatting stringFormatting);
        string _convertValueInfo(IValue value, string format, string formatType, IStringFormatting stringFormatting);
    }
}
