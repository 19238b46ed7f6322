namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A series of a scatter plot.
    /// </summary>
    public interface IScatterCartesianSeriesView : ICartesianSeriesView
    {
    }
}
