/*
 * Plus symbol drawn as two polyline shapes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlusSymbol : ISymbol
    {
        IPolylineShape plusLine1 { get; }
        IPolylineShape plusLine2 { get; }
    }
}
