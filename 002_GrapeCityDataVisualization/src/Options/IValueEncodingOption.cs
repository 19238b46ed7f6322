namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Option of a value encoding.
    /// </summary>
    public interface IValueEncodingOption : IOption
    {
    }
}
