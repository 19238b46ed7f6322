namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A detail encoding over one data field that splits the series into the two mirrored halves.
    /// </summary>
    public interface IMirrorGroupDetailEncodingDefinition : ISingleFieldDetailEncodingDefinition
    {
    }
}
