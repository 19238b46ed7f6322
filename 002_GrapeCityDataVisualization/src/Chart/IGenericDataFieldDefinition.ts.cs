/*
 * Data field definition typed by the concrete data field it exposes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGenericDataFieldDefinition<TDataField> : IDataFieldDefinition where TDataField : IDataField 
    {
        TDataField _dataField { get; }
    }
}
