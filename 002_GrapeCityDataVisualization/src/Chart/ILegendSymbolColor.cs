/*
 * Two builders for legend symbol views: one returns a color, and the other returns a style, given
 * a render context and an isSymbol flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendSymbolColorBuilder
    {
        IColor _buildLegendSymbolColor(ILegendSymbolView legendSymbolView);
    }

    public interface ILegendSymbolStyleBuilder
    {
        IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol);
    }
}
