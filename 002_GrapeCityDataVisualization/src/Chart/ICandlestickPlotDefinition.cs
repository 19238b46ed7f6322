namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a candlestick stock plot on cartesian axes; overlays and legends tell the plot kinds apart by it.
    /// </summary>
    public interface ICandlestickPlotDefinition : ICartesianPlotDefinition
    {
    }
}
