/*
 * Value encoding definition that exposes an array of field definitions for parallel plots.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelValueEncodingDefinition: IValueEncodingDefinition
    {
        IDataFieldDefinition[] _getFieldDefinitions();
    }
}
