/*
 * Data field definition typed to a specific data field class, exposed as TDataField.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGenericDataFieldDefinition<TDataField> : IDataFieldDefinition, IEquatable<IDataFieldDefinition> where TDataField : class, IDataField
    {
        TDataField _dataField { get; }
    }
}
