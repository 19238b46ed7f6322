/*
 * Declares an object that supplies the tooltip definition it uses.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithTooltipDefinition
    {
        ITooltipDefinition _getTooltipDefinition();
    }
}
