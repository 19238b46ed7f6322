/*
 * Represents the top node of a hierarchical point tree and ends the recursion for its descendants.
 * Its path is empty, its depth is zero, and it is its own root. It also holds the plot data that
 * child nodes reach through it to find the aggregate value identifier.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RootHierarchicalPointDataModel : _BaseHierarchicalPointDataModel, IRootHierarchicalPointData
    {
        public override List<string> _path()
        {
            // Each call returns a new empty list, so a caller that changes the result does not
            // change later results.
            return new List<string>();
        }

        public override string _valueDefinition()
        {
            return _plot()._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getAggregateValueEncodingDefinition()._getIdentifier();
        }

        public override int _depth()
        {
            return 0;
        }

        public override IRootHierarchicalPointData _root()
        {
            return this;
        }

        private readonly IHierarchicalPlotData _plot1;

        public IHierarchicalPlotData _plot()
        {
            return _plot1;
        }

        public _RootHierarchicalPointDataModel(IHierarchicalPlotData plot, string name, IBaseHierarchicalPointData parent, IAggregateValueEncodingDefinition valueDefinition, IDataSlices dataSlices, DataValueType key, DataValueType value, Dictionary<string, DataValueType> extendValues, _Map<string, DataValueType> aggregateValues)
            : base(name, parent, valueDefinition, dataSlices, key, value, extendValues, aggregateValues)
        {
            _plot1 = plot;
        }
    }
}
