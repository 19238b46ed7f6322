/*
 * Declares a symbol whose shape is a dash drawn as a polyline.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDashSymbol : ISymbol
	{
	    IPolylineShape dash { get; }
	}
}
