namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A view that can show a tooltip.
    /// </summary>
    public interface IViewWithShowTooltip : IView
    {
    }
}
