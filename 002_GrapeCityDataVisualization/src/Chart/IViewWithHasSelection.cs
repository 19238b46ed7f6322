/*
 * View that can report whether it holds a selection.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewWithHasSelection : IView
    {
        //用于判断View是否选中
        bool _hasSelection();
    }
}
