
/*
 * Data label view that lays itself out with a render and context, then exposes its rectangle
 * shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelView : IView, IQueryInterface, IOverlapLabelView, ILabelView, IViewWithHitTest
    {
        void _layoutLabel(IRender render, IRenderContext context);
        _RectangleShape _rectangleShape();
    }
}
