/*
 * A category node with grouping keys, child tree nodes, field definitions and aggregated values.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICategoryDataModel: IGrouping<GrapeCity.DataVisualization.Options.DataValueType>, ITreeNode<ICategoryDataModel>
    {
        List<DataValueType> _getKeys();
        List<IDataFieldDefinition> _definitions { get; }
        /// <summary>
        /// Aggregated values are looked up by string key in the project's own map type.
        /// </summary>
        _Map<string, DataValueType> _aggregateValues { get; }
    }
}
