/*
 * Declares a symbol whose shape is a diamond drawn as a polygon.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDiamondSymbol : ISymbol
	{
		IPolygonShape diamond { get; }
	}
}
