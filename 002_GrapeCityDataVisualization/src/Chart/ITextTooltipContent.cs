/*
 * Tooltip content made up of plain text and its style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextTooltipContent : ITooltipContent
    {
        IStyle style { get; }
        string text { get; }
    }
}
