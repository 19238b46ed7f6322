namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks an object of the chart model (views, definitions and their proxies) that bindings can read values from.
    /// </summary>
    public interface IModel
    {
    }
}
