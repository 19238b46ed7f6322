namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// An axis label that stands at a tick value.
    /// </summary>
    public interface IAxisTickLabelView : IAxisLabelView, ITickValueModel
    {
    }
}
