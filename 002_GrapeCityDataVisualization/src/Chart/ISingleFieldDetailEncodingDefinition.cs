/*
 * Detail encoding over one data field, with a group setting and a flag to exclude nulls.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISingleFieldDetailEncodingDefinition:IDetailEncodingDefinition
    {
        Group _group { get; }
        IDataFieldDefinition _dataFieldDefinition { get; }
        bool _excludeNulls { get; }
    }
}
