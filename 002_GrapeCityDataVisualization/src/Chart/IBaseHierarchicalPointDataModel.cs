/*
 * Contract for a point in a hierarchical plot's data tree. Each point is a tree node of this same
 * type and a grouping keyed by data values, and it can reach the root point of its tree.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for a hierarchical plot data model point.
    /// </summary>
    public interface IBaseHierarchicalPointDataModel : IPointDataModel, ITreeNode<IBaseHierarchicalPointDataModel>, IGrouping<Options.DataValueType>
    {
        IRootHierarchicalPointDataModel _root();

        int _depth();

        double? _value();

        double? _getSummaryValue();

        List<string> _path();

        string _valueDefinition();

        string _name();
    }
}
