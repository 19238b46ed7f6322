/*
 * Symbol drawn as a dot, exposed as an arc shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDotSymbol : ISymbol
    {
        IArcShape dot { get; }
    }
}
