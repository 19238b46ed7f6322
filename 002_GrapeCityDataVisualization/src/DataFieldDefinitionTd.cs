/*
 * Picks the format string for a data field. An explicit format on the field wins; otherwise number
 * fields get an empty string and all other fields get null.
 */
using GrapeCity.DataVisualization.Chart;

internal static class DataFieldDefinitionTd
{
    public static string GetDataFieldFormatter(IDataFieldDefinition fieldDefinition)
    {
        if (fieldDefinition._format != null)
            return fieldDefinition._format;
        if (fieldDefinition._getDataField() is INumberDataField)
            return "";
        return null;
    }
}
