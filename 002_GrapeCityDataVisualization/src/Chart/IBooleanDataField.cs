namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A data field whose values are true/false values.
    /// </summary>
    public interface IBooleanDataField : IDataField
    {
    }
}
