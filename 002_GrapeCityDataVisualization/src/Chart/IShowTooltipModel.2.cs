/*
 * Model that hit-tests a point and supplies the tooltip content to show.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IShowTooltipModel:IViewModel, IModel, IQueryInterface
    {
        bool contains(IPoint point);

        ITooltipContent _tooltipContent();
    }
}
