using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolWithDataDefinition : ISymbolWithDataDefinition, ISymbolDefinition
    {
        DataValueType _value;

        ISymbolDefinition _symbolDefinition;

        public DataValueType value
        {
            get { return _value; }
            private set { _value = value; }
        }

        public ISymbolDefinition symbolDefinition
        {
            get { return _symbolDefinition; }
            private set { _symbolDefinition = value; }
        }

        public _SymbolWithDataDefinition(DataValueType value, ISymbolDefinition symbolDefinition)
        {
            this.value = value;
            this.symbolDefinition = symbolDefinition;
        }

        public string type
        {
            get { return symbolDefinition.type; }
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            return symbolDefinition.createSymbol(rectangle, style, angle, symbolLayout);
        }
    }
}
