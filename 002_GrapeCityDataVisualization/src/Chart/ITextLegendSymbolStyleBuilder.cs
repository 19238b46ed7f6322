/*
 * Legend symbol style builder that can also build the text style for a legend symbol view in a
 * render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        IStyle _buildLegendSymbolTextStyle(ILegendSymbolView legendSymbolView, IRenderContext context);
    }
}
