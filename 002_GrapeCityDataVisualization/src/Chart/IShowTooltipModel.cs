/*
 * View model that hit-tests a point and supplies tooltip content.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface IShowTooltipModel:IViewModel
    {
        bool contains(IPoint point);
        ITooltipContent _tooltipContent();
    }
}
