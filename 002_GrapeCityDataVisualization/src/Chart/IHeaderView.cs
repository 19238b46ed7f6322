namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The header of a chart: a rectangle view laid out above the plot area that shows the title.
    /// </summary>
    public interface IHeaderView : IRectangleView, IRectangleLayoutView, IViewWithHitTest, IRectangleViewMetrics, IHeaderFooterModel, IShapeModel
    {
    }
}
