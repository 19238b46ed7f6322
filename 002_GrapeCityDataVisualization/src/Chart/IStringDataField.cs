namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A data field whose values are text.
    /// </summary>
    public interface IStringDataField : IDataField
    {
    }
}
