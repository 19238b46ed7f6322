/*
 * Rectangle shape drawn as a symbol, with a default shape name and a symbol definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISymbolGraphicsShape : IRectangleGraphicsShape
    {
        string _getDefaultShape();
        ISymbolDefinition _getSymbolDef();
    }
}
