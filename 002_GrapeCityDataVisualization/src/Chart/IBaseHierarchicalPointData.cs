/*
 * Declares a point in a hierarchy. It is a tree node and a DataValueType grouping. It gives its
 * root, integer depth, nullable value and summary value, a path of strings, a value definition and
 * a name.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBaseHierarchicalPointData : IPointData,
        IPointDataWithItem,
        IQueryInterface,
        ITreeNode<IBaseHierarchicalPointData>,
        IGrouping<DataValueType>
    {
        IRootHierarchicalPointData _root();

        int _depth();

        /// <summary>
        /// Both the value and the summary value are nullable.
        /// </summary>
        double? _value();

        double? _getSummaryValue();

        List<string> _path();

        string _valueDefinition();

        string _name();
    }
}
