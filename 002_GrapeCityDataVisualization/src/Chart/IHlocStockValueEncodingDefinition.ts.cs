/*
 * Value encoding for stock charts that binds four numeric data fields, high, low, open and close,
 * each through a field definition typed by number data field.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHlocStockValueEncodingDefinition : IValueEncodingDefinition
    {
        IGenericDataFieldDefinition<INumberDataField> _highFieldDefinition { get; }
        IGenericDataFieldDefinition<INumberDataField> _lowFieldDefinition { get; }
        IGenericDataFieldDefinition<INumberDataField> _openFieldDefinition { get; }
        IGenericDataFieldDefinition<INumberDataField> _closeFieldDefinition { get; }
    }
}
