/*
 * Symbol drawn as a diamond, exposed as a polygon shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDiamondSymbol : ISymbol
    {
        IPolygonShape diamond { get; }
    }
}
