namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A scatter plot on cartesian axes.
    /// </summary>
    public interface IScatterCartesianPlotView : ICartesianPlotView
    {
    }
}
