/*
 * Legend symbol style builder that can also build the style of a line symbol.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianLineLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        IStyle _buildLegendSymbolLineStyle(ILegendSymbolView legendSymbolView, IRenderContext context);
    }
}
