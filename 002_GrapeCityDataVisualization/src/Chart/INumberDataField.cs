namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A data field whose values are numbers.
    /// </summary>
    public interface INumberDataField : IDataField
    {
    }
}
