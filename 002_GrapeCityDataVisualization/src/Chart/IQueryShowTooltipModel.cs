/*
 * View model that finds the tooltip model related to the point at x and y.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryShowTooltipModel : IViewModel, IQueryInterface
    {
        IShowTooltipModel queryRelatedTooltipViewModel(double x, double y);
    }
}
