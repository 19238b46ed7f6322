namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A tick label of an axis of a radial coordinate system.
    /// </summary>
    public interface IRadialAxisLabelView : IAxisTickLabelView
    {
    }
}
