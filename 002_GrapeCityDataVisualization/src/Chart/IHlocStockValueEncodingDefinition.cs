/*
 * A value encoding made of four numeric field definitions, one each for the high, low, open and
 * close values of a stock point.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IHlocStockValueEncodingDefinition :
		IValueEncodingDefinition
	{
		IGenericDataFieldDefinition<INumberDataField> _highFieldDefinition { get; }

		IGenericDataFieldDefinition<INumberDataField> _lowFieldDefinition { get; }

		IGenericDataFieldDefinition<INumberDataField> _openFieldDefinition { get; }

		IGenericDataFieldDefinition<INumberDataField> _closeFieldDefinition { get; }
	}
}
