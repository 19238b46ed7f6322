
/*
 * Label view tied to one data point: it returns its point view and lays out inside a given
 * rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointLabelView : IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IDataLabelView, IOverlapLabelView, ILabelView
    {
        IPointView _getPointView();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
