namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base of the JSON schema descriptions that the option converters and validators hand out.
    /// </summary>
    public interface IJsonSchemaDescription
    {
    }
}
