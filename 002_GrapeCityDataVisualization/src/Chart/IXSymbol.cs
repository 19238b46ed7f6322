/*
 * Symbol drawn as an X from two polyline shapes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IXSymbol : ISymbol
    {
        IPolylineShape xLine1 { get; }
        IPolylineShape xLine2 { get; }
    }
}
