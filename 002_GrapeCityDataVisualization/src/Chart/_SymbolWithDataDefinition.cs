/*
 * Pairs a data value with a symbol definition; type and createSymbol forward to the wrapped
 * definition, so value is carried alongside but does not affect the created symbol.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolWithDataDefinition : ISymbolWithDataDefinition, ISymbolDefinition
    {
        public DataValueType value { get; private set; }
        public ISymbolDefinition symbolDefinition { get; private set; }
        public _SymbolWithDataDefinition(DataValueType value, ISymbolDefinition symbolDefinition)
        {
            this.value = value;
            this.symbolDefinition = symbolDefinition;
        }

        public string type => this.symbolDefinition.type;

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            return this.symbolDefinition.createSymbol(rectangle, style, angle, symbolLayout);
        }
    }
}
