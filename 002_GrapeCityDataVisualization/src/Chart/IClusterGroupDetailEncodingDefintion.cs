namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A detail encoding over one data field that groups the series into clusters.
    /// </summary>
    public interface IClusterGroupDetailEncodingDefintion : ISingleFieldDetailEncodingDefinition
    {
    }
}
