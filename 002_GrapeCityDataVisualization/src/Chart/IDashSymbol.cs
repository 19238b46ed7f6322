/*
 * A symbol drawn as a dash, given as a polyline shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDashSymbol : ISymbol
    {
        IPolylineShape dash { get; }
    }
}
