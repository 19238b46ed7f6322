namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds the locations of the selection adorners of a rectangle view.
    /// </summary>
    public interface IRectangleViewAdornerLocationListBuilderCallback : IAdornerLocationListBuilderCallback<IRectangleView>
    {
    }
}
