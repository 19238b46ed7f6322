/*
 * Declares an axis unit label view. It exposes its IUnitLabelOption and rotated rectangle, and it
 * measures against a suggested size and lays out into a given rectangle.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisUnitLabelView : IView, IModelView, IViewWithHitTest, IViewModel, IModel, ILabelView
    {
        IUnitLabelOption _getOption();

        _RectangleShape _getRotatedRectangle();

        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
