/*
 * Symbol whose shape is a single triangle polygon.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITriangleSymbol : ISymbol
    {
        IPolygonShape triangle { get; }
    }
}
