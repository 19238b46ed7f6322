/*
 * Animation cache for a symbol point that keeps its symbol definition and symbol rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISymbolCartesianPointAnimationViewCache: ICartesianPointAnimationViewCache
    {
        ISymbolDefinition _getSymbolDef();
        IRectangle _getSymbolRect();
    }
}
