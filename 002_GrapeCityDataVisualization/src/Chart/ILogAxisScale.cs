namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A logarithmic axis scale.
    /// </summary>
    public interface ILogAxisScale : IAxisScale
    {
    }
}
