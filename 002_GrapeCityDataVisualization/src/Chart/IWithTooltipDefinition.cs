/*
 * Exposes the tooltip definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 下层将作为原始参数传递到上层。
    /// </summary>
    public interface IWithTooltipDefinition
    {
        ITooltipDefinition _getTooltipDefinition();
    }
}
