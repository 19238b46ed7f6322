/*
 * Formats a data value with a format string and an optional type that defaults to null. It also
 * gives the default format for a data type and a nullable percentage flag.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IStringFormatting
    {
        String format(String format, DataValueType value, String type = null);
        String defaultFormat(DataType dataType, Boolean? percentage);
    }
}
