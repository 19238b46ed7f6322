/*
 * Builds the point tree for a hierarchical plot from one grouped and aggregated query over the
 * data source. The constructor calls the point builder, which returns a root node whose
 * descendants mirror the nested query groups, one level per hierarchical field. Each node carries
 * the aggregated value plus extra aggregates for labels, legend, tooltip and details. When the
 * detail encoding sets neither kind of sort, the constructor then orders every node's children by
 * value, largest first. If the needed encodings are missing, or the query does not yield exactly
 * one top group, the root is null and no sorting runs.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalPlotDataModel : _BasePlotDataModel<IHierarchicalEncodingsDefinition, IHierarchicalPlotDefinition>, IHierarchicalPlotData
    {
        private readonly IRootHierarchicalPointData _rootPointData;

        public IRootHierarchicalPointData _getRootPointData()
        {
            return _rootPointData;//lgtm [cs/exposing-internal-representation]
        }

        public _HierarchicalPlotDataModel(IHierarchicalPlotDefinition definition, IDataSource dataSource) : base(definition, dataSource)
        {
            _rootPointData = _createPoints(dataSource);
            var hierarchicalFieldsDetailEncodingDefinition = _getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
            if (_rootPointData != null)
            {
                if (hierarchicalFieldsDetailEncodingDefinition != null)
                {
                    if (hierarchicalFieldsDetailEncodingDefinition._sortDefinition == null
                        && hierarchicalFieldsDetailEncodingDefinition._dataSliceSortDefinition == null) //对某些数据进行排序
                    {
                        // Walks depth-first over the whole tree from the root, comparing children
                        // by value with null counted as 0. For example, values 2, null and 5 end
                        // up as 5, 2, null.
                        _TreeNodeUtility._traverseDFS(new List<IBaseHierarchicalPointData> { _rootPointData }, (node, depth) => node._getChildren().sort((x, y) => (y._value() ?? 0) - (x._value() ?? 0)), 0);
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
            var aggregateValueEncodingDefinition = _getGenericEncodingsDefinition()._getAggregateValueEncodingDefinition();
            // Without an aggregate value encoding no tree is built, and the constructor leaves the
            // root null.
            if (aggregateValueEncodingDefinition == null)
            {
                return null;
            }

            IRootHierarchicalPointData hierarchicalPointData = null;

            var definition = _getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();

            if (definition != null)
            {
                if (definition._dataFieldDefinitions.Count > 0)
                {
                    var dataFieldDefinitions = definition._dataFieldDefinitions;

                    var query = dataSource._getDataSourceDefinition()._buildQuery(dataSource);

                    var queryOrderByOptions = new List<IQueryOrderByOption>();
                    // A data-slice sort becomes a single ordering tied to the first hierarchical
                    // field.
                    if (definition._dataSliceSortDefinition != null)
                    {
                        queryOrderByOptions.push(_buildQueryOrderByOption(definition._dataSliceSortDefinition, dataFieldDefinitions.get(0)));
                    }

                    var groupOnlyKey = "";
                    var nullDataField = new _NullDataField(groupOnlyKey, null);
                    var indexOfTemplateKey = 0.0;
                    // Looks for a field name the schema does not use, for the placeholder
                    // grouping. The base key is tried first, then a rising counter is appended to
                    // it until no schema field has that name. For example, if the names ending in
                    // 1 and 2 are also taken, the one ending in 3 is used.
                    while (dataSource._schema._getDataField(nullDataField._getEncodingName()) != null)
                    {
                        indexOfTemplateKey++;
                        nullDataField = new _NullDataField(groupOnlyKey + indexOfTemplateKey.ToString(), null);
                    }
                    var DataFieldDefinitionOfGroupOnly = new _DataFieldDefinition<INullDataField>(nullDataField, null, null);

                    var queryGroupByOptions = new List<IQueryGroupByOption>();
                    // The outermost grouping uses the placeholder field, which is absent from the
                    // schema, so the result is expected to have a single top group that becomes
                    // the root.
                    queryGroupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(DataFieldDefinitionOfGroupOnly, null, null, null), null));

                    foreach (var dataFieldDefinition in dataFieldDefinitions)//将所有Hierarchical Field加入Group By
                    {
                        // Each hierarchical field adds one nested grouping level in list order,
                        // and every level uses the detail encoding's sort definition.
                        queryGroupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(dataFieldDefinition, definition._sortDefinition, null, null), null));
                    }

                    var aggregateDataFieldDefinition = aggregateValueEncodingDefinition._fieldDefinition;

                    var aggregate = _EnumExtension._toNonNullEnum<Aggregate>(aggregateValueEncodingDefinition._aggregate, Aggregate._Undefined);
                    // This key names the main aggregate in every group's item and is used to read
                    // each node's value.
                    var aggregateValueKey = _QueryUtility._buildAggregateFieldKey(aggregateDataFieldDefinition._getDataField(), aggregate);
                    var stringFormatBuilders = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _pluginCollection);

                    var queryFilterOptions = new List<IQueryFilterOption>();
                    queryFilterOptions.push(_buildQueryFilterOptions().ToArray());

                    var queryAggregateOptions = new List<IQueryAggregateOption>();
                    queryAggregateOptions.push(_buildQueryAggregateOption(aggregateDataFieldDefinition, aggregate));
                    queryAggregateOptions.push(_buildExtendQueryAggregateOptions().ToArray());
                    queryAggregateOptions.push(_buildDataLabelQueryAggregateOptions().ToArray());
                    queryAggregateOptions.push(_buildLegendQueryAggregateOptions().ToArray());
                    // Detail aggregates carry each hierarchical field's value into every group's
                    // item.
                    queryAggregateOptions.push(_buildHierarchicalDetailsQueryAggregateOptions(dataFieldDefinitions).ToArray());
                    queryAggregateOptions.push(_buildTooltipQueryAggregateOptions().ToArray());

                    var queryResult = query.filter(queryFilterOptions).orderBy(queryOrderByOptions).groupBy(queryGroupByOptions).aggregate(queryAggregateOptions).query();

                    // Any other group count leaves the result null.
                    if (queryResult.groups.Count == 1)
                    {
                        var rootQueryGrouping = queryResult.groups.get(0);//第0个是根节点
                        // The root gets an empty name, no parent and a null key; its value and
                        // aggregates come from the single top group.
                        hierarchicalPointData = new _RootHierarchicalPointDataModel(this, "", null, aggregateValueEncodingDefinition, dataSource._buildDataSlices(), null, rootQueryGrouping.item._get(aggregateValueKey), _getExtendValues(rootQueryGrouping.item), rootQueryGrouping.item);

                        //遍历查询结果，创建Hierarchical Point Data Model
                        _TreeNodeUtility._traverseGrouping<IBaseHierarchicalPointData, IQueryGrouping>(rootQueryGrouping._getChildren(), hierarchicalPointData, 0, (parentPoint, grouping, depth) =>
                        {
                            // A null parent yields no node, so the callback returns null instead
                            // of attaching one.
                            if (parentPoint == null)
                            {
                                return null;
                            }
                            string pointName;
                            if (stringFormatBuilders == null)
                            {
                                pointName = grouping.key == null ? "" : grouping.key.toString();
                            }
                            else
                            {
                                // Depth selects the hierarchical field whose format applies. The
                                // traversal starts at depth 0, so the root's direct children use
                                // the first field's format.
                                pointName = stringFormatBuilders.format(dataFieldDefinitions.get(depth)._format, grouping.key, null);
                            }
                            var pointModel = new _HierarchicalPointDataModel(pointName, parentPoint, aggregateValueEncodingDefinition, grouping._dataSlices,
                                grouping.key, grouping.item._get(aggregateValueKey), _getExtendValues(grouping.item), grouping.item);
                            // The new node is appended to its parent's children and returned for
                            // the traversal to use.
                            parentPoint._getChildren().push(pointModel);
                            return pointModel;
                        });
                    }
                }
            }
            return hierarchicalPointData;
        }

        /// <summary>
        /// Adds one option per hierarchical field with an undefined aggregate, in field order.
        /// </summary>
        protected List<IQueryAggregateOption> _buildHierarchicalDetailsQueryAggregateOptions(List<IDataFieldDefinition> dataFieldDefinitions)
        {
            List<IQueryAggregateOption> queryAggregateOptions = new List<IQueryAggregateOption>();
            foreach (var dataFieldDefinition in dataFieldDefinitions)
            {
                queryAggregateOptions.push(_buildQueryAggregateOption(dataFieldDefinition, Aggregate._Undefined));
            }
            return queryAggregateOptions;
        }
    }
}
