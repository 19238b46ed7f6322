/*
 * Query interface that returns tooltip information as an HTML string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITooltipInfo : IQueryInterface
    {
        string html();
    }
}
