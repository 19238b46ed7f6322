/*
 * Declares a view that reports whether it currently has a selection.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewWithHasSelection : IView
    {
        bool _hasSelection();
    }
}
