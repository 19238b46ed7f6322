namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The footer of a chart: a rectangle view laid out below the plot area that shows the footer text.
    /// </summary>
    public interface IFooterView : IRectangleView, IRectangleLayoutView, IViewWithHitTest, IRectangleViewMetrics, IHeaderFooterModel, IShapeModel
    {
    }
}
