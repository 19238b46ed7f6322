/*
 * Animation cache for a Cartesian symbol point, holding its symbol definition and rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISymbolCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache, IPointAnimationViewCache, IAnimationViewCache
    {
        ISymbolDefinition _getSymbolDef();

        IRectangle _getRect();
    }
}
