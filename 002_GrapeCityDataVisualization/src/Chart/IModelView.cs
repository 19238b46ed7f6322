namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A view that is also a view model: it can be rendered, hit-tested and walked as a model.
    /// </summary>
    public interface IModelView : IViewWithHitTest, IViewModel
    {
    }
}
