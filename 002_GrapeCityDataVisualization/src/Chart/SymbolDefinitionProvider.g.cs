using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 将数据，点-符号信息，符号定义整合在一起
	/// </summary>
	public class SymbolWithDataDefinition : ISymbolWithDataDefinition, ISymbolDefinition
    {
        public GrapeCity.DataVisualization.Options.DataValueType value { get; private set; }
        public ISymbolDefinition symbolDefinition { get; private set; }

        public SymbolWithDataDefinition(GrapeCity.DataVisualization.Options.DataValueType value, ISymbolDefinition symbolDefinition)
        {
            this.value = value;
            this.symbolDefinition = symbolDefinition;
        }

        public string type
        {
            get
            {
                return symbolDefinition.type;
            }
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            return symbolDefinition.createSymbol(rectangle, style, angle, symbolLayout);
        }
    }
}
