/*
 * Builds a view size policy for a given layout view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewSizePolicyBuilder : IQueryInterface
    {
        IViewSizePolicy build(ILayoutView layoutView);
    }
}
