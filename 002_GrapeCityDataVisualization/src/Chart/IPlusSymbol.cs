/*
 * Symbol made of two polyline shapes, plusLine1 and plusLine2.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlusSymbol : ISymbol
    {
        IPolylineShape plusLine1 { get; }
        IPolylineShape plusLine2 { get; }
    }
}
