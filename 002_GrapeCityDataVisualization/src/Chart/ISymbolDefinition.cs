/*
 * Symbol type that creates symbols from a rectangle, a style, and an optional angle and layout.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISymbolDefinition
    {
        string type { get; }
        ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null);
    }
}
