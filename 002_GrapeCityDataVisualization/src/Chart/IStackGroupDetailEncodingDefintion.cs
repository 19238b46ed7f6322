namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A detail encoding over one data field that groups the series into stacks.
    /// </summary>
    public interface IStackGroupDetailEncodingDefintion : ISingleFieldDetailEncodingDefinition
    {
    }
}
