namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A data field whose values are only nulls (its type could not be told).
    /// </summary>
    public interface INullDataField : IDataField
    {
    }
}
