/*
 * Category encoding for sankey data that names the from and to data fields of a flow.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyCategoryEncodingDefinition : ICategoryEncodingDefinition
    {
        IDataFieldDefinition _fromFieldDefinition { get; }

        IDataFieldDefinition _toFieldDefinition { get; }
    }
}
