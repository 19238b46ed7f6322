/*
 * Declares a symbol whose shape is a dot drawn as an arc.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDotSymbol : ISymbol
	{
	    IArcShape dot { get; }
	}
}
