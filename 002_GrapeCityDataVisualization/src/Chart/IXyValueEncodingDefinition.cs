/*
 * Adds access to a data field definition on top of the X field encoding.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IXyValueEncodingDefinition : IXyStyleValueEncodingDefinition
    {
        IDataFieldDefinition _getDataFieldDefinition();
    }
}
