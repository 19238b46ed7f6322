/*
 * Builds the tree of hierarchical points behind a plot by running one grouped, aggregated query
 * over the data source. _createPoints first groups on a synthetic field that puts every row into a
 * single top group, then groups on each hierarchical field in order. It turns the resulting groups
 * into a root node with nested child nodes that carry the aggregated value. The constructor stores
 * that root and, when no sort is configured, reorders every node's children by value.
 * _getRootPointData returns null when the definition lacks a value encoding or hierarchical
 * fields, or when the query does not yield exactly one top group.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalPlotDataModel : _PlotDataModel<IHierarchicalPlotDefinition>, IHierarchicalPlotData
    {
        private readonly IRootHierarchicalPointData _data;

        public IRootHierarchicalPointData _getRootPointData()
        {
            return _data;
        }

        public _HierarchicalPlotDataModel(IHierarchicalPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection) : base(definition, dataSource, pluginCollection)
        {
            _data = _createPoints(dataSource);

            if (_data != null)
            {
                var hierarchicalFieldsDetailEncodingDefinition = _definition._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
                if (hierarchicalFieldsDetailEncodingDefinition != null)
                {
                    // The default ordering applies only when neither a per-field sort nor a
                    // data-slice sort is set, so an explicit sort is never overridden here.
                    if (hierarchicalFieldsDetailEncodingDefinition._sortDefinition == null &&
                        hierarchicalFieldsDetailEncodingDefinition._dataSliceSortDefinition == null)
                    {
                        // Each node's children are sorted in descending order of their own value,
                        // not their summary, with null treated as 0; values 3, null and 7 end up
                        // as 7, 3, null.
                        _TreeNodeUtility._traverseDFS(new List<IBaseHierarchicalPointData>() { _data }, (node, depth) => node._getChildren().sort((x, y) => (y._value() as double? ?? 0) - (x._value() as double? ?? 0)), 0);
                    }
                }
            }
        }

        public IHierarchicalPlotDefinition _getHierarchicalPlotDefinition()
        {
            return _definition;
        }

        protected IRootHierarchicalPointData _createPoints(IDataSource dataSource)
        {
            IRootHierarchicalPointData rootHierarchicalPointData = null;

            var aggregateValueEncodingDefinition = _definition._getGenericEncodingsDefinition()._getAggregateValueEncodingDefinition();
            // Without a value encoding there is nothing to aggregate, so no tree is built.
            if (aggregateValueEncodingDefinition == null)
            {
                return null;
            }

            // The formatter may be null, in which case child names fall back to the key's
            // ToString.
            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _pluginCollection);
            var hierarchicalFieldsDetailEncodingDefinition = _definition._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
            if (hierarchicalFieldsDetailEncodingDefinition != null && hierarchicalFieldsDetailEncodingDefinition._dataFieldDefinitions.Count > 0)
            {
                var dataFieldDefinitions = hierarchicalFieldsDetailEncodingDefinition._dataFieldDefinitions;
                var queryGroupByOptions = new List<IQueryGroupByOption>();

                var queryOrderByOptions = new List<IQueryOrderByOption>();
                if (hierarchicalFieldsDetailEncodingDefinition._dataSliceSortDefinition != null)
                    queryOrderByOptions.push(new QueryOrderByOption(hierarchicalFieldsDetailEncodingDefinition._dataSliceSortDefinition, dataFieldDefinitions.get(0)));

                var nullDataField = new _NullDataField("null_", null);
                double index = 0;
                // Picks a field name that is absent from the schema: null_ first, then null_1,
                // null_2 and so on, so the synthetic grouping never collides with a real column.
                while (dataSource._schema._getDataField(nullDataField._name) != null) { index += 1; nullDataField = new _NullDataField("null_" + index.ToString(), null); }
                var nullDataFieldDefinition = new _DataFieldDefinition<INullDataField>(nullDataField, null, null);
                // Grouping on this field, which holds no data, gives the query one top group that
                // becomes the root; the hierarchical fields grouped after it form the levels
                // beneath.
                queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(nullDataFieldDefinition, null, null, null), null));

                foreach (var dataFieldDefinition in dataFieldDefinitions)
                    queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(dataFieldDefinition, hierarchicalFieldsDetailEncodingDefinition._sortDefinition, null, null), null));

                var valueField = aggregateValueEncodingDefinition._fieldDefinition;
                var queryAggregateOptions = new List<IQueryAggregateOption>();
                // When the encoding names no aggregate, the value field is summed.
                var aggregate = aggregateValueEncodingDefinition._aggregate ?? Aggregate.Sum;
                // The aggregate's string form joined to the field name by an underscore is the key
                // later read from each group's item to get the node value.
                var valueName = _EnumUtility._toStringFromAggregate(aggregate) + "_" + valueField._getFieldName();

                // Each builder's list is appended in turn, and the value aggregate is added last.
                queryAggregateOptions.push(_buildHierarchicalDetailsQueryAggregateOptions(dataFieldDefinitions).toArray());
                queryAggregateOptions.push(_buildTooltipQueryAggregateOptions().toArray());
                queryAggregateOptions.push(_buildDataLabelQueryAggregateOptions().toArray());
                queryAggregateOptions.push(_buildLegendQueryAggregateOptions().toArray());

                queryAggregateOptions.push(_buildExtendQueryAggregateOptions().toArray());

                queryAggregateOptions.push(new QueryAggregateOption(valueField, aggregate, valueName));

                var queryFilterOptions = new List<IQueryFilterOption>();
                queryFilterOptions.push(_buildQueryFilterOptions().toArray());

                var queryBuilder = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, _pluginCollection);
                var queryResult = queryBuilder.filter(queryFilterOptions).orderBy(queryOrderByOptions).groupBy(queryGroupByOptions).aggregate(queryAggregateOptions).query();

                // Any other count, including zero groups, leaves the result null.
                if (queryResult.groups.Count == 1)
                {
                    var group = queryResult.groups.get(0);
                    // The root gets an empty name, no parent and a null key, along with the top
                    // group's aggregated value and the data slices of the whole source.
                    rootHierarchicalPointData = new _RootHierarchicalPointDataModel(this, "", null, aggregateValueEncodingDefinition, dataSource._buildDataSlices(), null, group.item._get(valueName), _getExtendValues(group.item), group.item);

                    _TreeNodeUtility._traverseGrouping<IBaseHierarchicalPointData, IQueryGrouping>(group._getChildren(),
                                                        rootHierarchicalPointData,
                                                        0,
                                                        (parent, grouping, depth) =>
                                                        {
                                                            if (parent != null)
                                                            {
                                                                string name = null;
                                                                if (stringFormatting != null)
                                                                {
                                                                    // Depth indexes dataFieldDefinitions, so each
                                                                    // level's key is formatted with that level's field
                                                                    // format.
                                                                    var format = dataFieldDefinitions.get(depth)._format;
                                                                    name = stringFormatting.format(format, grouping.key, null);
                                                                }
                                                                else
                                                                {
                                                                    // Without a formatter, a null key becomes the text
                                                                    // null.
                                                                    name = grouping.key == null ? "null" : grouping.key.ToString();
                                                                }

                                                                var childHierarchicalPointData = new _HierarchicalPointDataModel(name, parent, aggregateValueEncodingDefinition, grouping._dataSlices, grouping.key, grouping.item._get(valueName), _getExtendValues(grouping.item), grouping.item);
                                                                // The child is attached by pushing it into the
                                                                // parent's list, which is how _getChildren and the
                                                                // summary values see it.
                                                                parent._getChildren().push(childHierarchicalPointData);
                                                                return childHierarchicalPointData;
                                                            }

                                                            // With no parent, nothing is created or attached.
                                                            return null;
                                                        });
                }
            }

            return rootHierarchicalPointData;
        }

        protected List<QueryAggregateOption> _buildHierarchicalDetailsQueryAggregateOptions(List<IDataFieldDefinition> dataFieldDefinitions)
        {
            var queryAggregateOptions = new List<QueryAggregateOption>();

            foreach (var dataFieldDefinition in dataFieldDefinitions)
            {
                // Always Sum, whatever aggregate the value encoding uses; names follow the same
                // aggregate_field pattern as the value aggregate.
                var aggregate = Aggregate.Sum;
                var name = _EnumUtility._toStringFromAggregate(aggregate) + "_" + dataFieldDefinition._getFieldName();
                queryAggregateOptions.push(new QueryAggregateOption(dataFieldDefinition, aggregate, name));
            }

            return queryAggregateOptions;
        }
    }
}
