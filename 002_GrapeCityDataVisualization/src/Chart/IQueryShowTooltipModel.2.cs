/*
 * Returns the tooltip model related to a given x, y point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryShowTooltipModel :
        IViewModel,
        IQueryInterface
    {
        IShowTooltipModel queryRelatedTooltipViewModel(double x, double y);
    }

}
