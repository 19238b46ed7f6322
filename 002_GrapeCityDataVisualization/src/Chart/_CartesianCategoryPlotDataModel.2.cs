/*
 * Builds the data model for a Cartesian plot whose x axis is a category that may span several
 * hierarchical fields. `_initialize` runs the steps in a fixed order. It queries the data source
 * into a tree of category models and fills the category dimension. It then splits the plot into
 * groups: one per value encoding, or a linked pair per value encoding when a mirror detail
 * encoding is set. Next it adds series to each group and runs one grouped, aggregated query per
 * group to turn leaf groupings into points, ordered by the category model leaves. Last, each point
 * is attached to the series that shares its group and detail value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
# nullable enable

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianCategoryPlotDataModel<TDefinition> : _CartesianPlotDataModel<TDefinition>, ICartesianCategoryPlotData
        where TDefinition : ICartesianPlotDefinition
    {
        /// <summary>
        /// Category encoding passed in by the constructor; groups and hierarchical dimensions use
        /// it, while `_createCategoryModels` and `_createPoints` read the category encoding from
        /// `_definition` instead.
        /// </summary>
        protected readonly ICartesianHierarchicalCategoryEncodingDefinition _categoryEncodingDefinition;

        //category属性
        protected IDimension? _categoryDimension = null;
        /// <summary>
        /// Stays null until the first `_getHierarchicalDimensions` call, which builds it once and
        /// then returns the same list on every later call.
        /// </summary>
        protected List<IDimension>? _hierarchicalDimensions = null;
        /// <summary>
        /// Starts as an empty list so `_getHierarchicalDimensions` and `_createPoints` can walk it
        /// even before `_createCategoryDimension` replaces it with the real query result.
        /// </summary>
        protected List<ICategoryDataModel>? _categoryModels = new List<ICategoryDataModel>();
        public _CartesianCategoryPlotDataModel(TDefinition definition, IDataSource dataSource, PluginCollection pluginCollection, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition)
            : base(definition, dataSource, pluginCollection)
        {
            _categoryEncodingDefinition = categoryEncodingDefinition;
        }


        /// <summary>
        /// Exposes the root category models built by `_createCategoryModels`; each model holds its
        /// children, so this is the whole category tree.
        /// </summary>
        public List<ICategoryDataModel>? categoryModels => _categoryModels;

        /// <summary>
        /// Builds one category-scale dimension for each category field except the first. Each
        /// dimension is then filled from the category models that have children and whose field
        /// definitions match that dimension's single field. Because the result is cached, category
        /// models added after the first call are not reflected.
        /// </summary>
        public List<IDimension> _getHierarchicalDimensions()
        {
            if (_hierarchicalDimensions == null)
            {

                var dataFieldDefinitions = _categoryEncodingDefinition._dataFieldDefinitions;
                _hierarchicalDimensions = new List<IDimension>();
                for (int i = 0; i < dataFieldDefinitions.Count; i++)
                {
                    // Index 0 is skipped, so a category encoding with one field yields an empty
                    // list, and one with fields [A, B, C] yields dimensions for B and C only.
                    if (i != 0)
                    {
                        var dataFieldDefinition = dataFieldDefinitions.get(i);
                        _hierarchicalDimensions.push(new _Dimension(new _DimensionDefinition(_categoryEncodingDefinition, new List<IDataFieldDefinition> { dataFieldDefinition }, ValueScaleType.category), dataFieldDefinition._getFieldName()));
                    }
                }
                // Only non-leaf models contribute values; a model with no children never becomes a
                // value of any hierarchical dimension.
                _TreeNodeUtility._traverseDFS(_categoryModels, (categoryModel, level) =>
                {
                    if (categoryModel._getChildren().Count != 0)
                    {
                        foreach (var hierarchicalDimension in _hierarchicalDimensions!)
                        {
                            var dimensionDataFieldDefinitions = hierarchicalDimension._getDefinition()._getDataFieldDefinitions().slice();
                            if (_DataFieldDefinitionEqualityComparer._dataFieldDefinitionArrayEqualityComparer._equalsWith(dimensionDataFieldDefinitions, categoryModel._definitions))
                            {
                                var dimensionValue = new _DimensionValue(categoryModel.key, categoryModel._getKeys(), categoryModel._aggregateValues);
                                hierarchicalDimension._addValue(dimensionValue);
                                // Leaves the callback for this model once its matching dimension
                                // is found, so a model is added to at most one dimension.
                                return;
                            }
                        }
                    }
                });

            }
            return this._hierarchicalDimensions;

        }

        /// <summary>
        /// A non-null result switches the plot into mirrored mode. `_prepareGroups` then builds
        /// paired groups, and `_createPoints` adds the mirror field as the outermost grouping
        /// level.
        /// </summary>
        protected ISingleFieldDetailEncodingDefinition? _getMirrorDetailEncodingDefinition()
        {
            return _definition._getGenericEncodingsDefinition()._getMirrorDetailEncodingDefinition();
        }
        /// <summary>
        /// Picks the mirrored or the plain grouping path. Both paths receive `_categoryDimension`,
        /// so `_createCategoryDimension` must have run first.
        /// </summary>
        List<ICartesianGroupData> _prepareGroups(IDataSource dataSource, ICartesianPlotDefinition definition)
        {
            var valueEncodingDefinitions = definition._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
            var mirrorDetailEncodingDefinition = _getMirrorDetailEncodingDefinition();
            if (mirrorDetailEncodingDefinition != null)
            {
                return _createMirroredGroupsData(dataSource, mirrorDetailEncodingDefinition, valueEncodingDefinitions, _categoryEncodingDefinition, _categoryDimension);
            }
            else
            {
                return _createGroupsData(dataSource, valueEncodingDefinitions, _categoryEncodingDefinition, _categoryDimension);
            }
        }
        /// <summary>
        /// Produces one group per value encoding. Each group gets its own y dimension and the full
        /// data slices, while all groups share the same category dimension.
        /// </summary>
        List<ICartesianGroupData> _createGroupsData(IDataSource dataSource, IValueEncodingDefinition[] valueEncodingDefinitions, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDimension? categoryDimension)
        {
            IDimension yDimension;
            var groups = new List<ICartesianGroupData>();
            foreach (var valueEncodingDefinition in valueEncodingDefinitions)
            {
                // The y dimension is rebuilt for each value encoding, so two value encodings never
                // share y values.
                yDimension = _createYDimension(valueEncodingDefinition, dataSource);
                groups.push(_createGroup(categoryDimension, yDimension, categoryEncodingDefinition, valueEncodingDefinition, dataSource._buildDataSlices()));
            }

            return groups;
        }
        /// <summary>
        /// For each value encoding, builds two groups that point at each other through
        /// `_mirrorGroup`. The first group takes the first mirror key found by
        /// `_getMirroedCategoryModelsChildren` and the second takes the second. Any keys beyond the
        /// first two are ignored, so N value encodings give exactly 2N groups.
        /// </summary>
        List<ICartesianGroupData> _createMirroredGroupsData(IDataSource dataSource, ISingleFieldDetailEncodingDefinition mirrorDetailEncodingDefinition, IValueEncodingDefinition[] valueEncodingDefinitions, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDimension? categoryDimension)
        {
            var queryResult = _getMirroedCategoryModelsChildren(dataSource, mirrorDetailEncodingDefinition);
            var groups = new List<ICartesianGroupData>();
            // With fewer than two mirror keys, the missing side gets a detail value with a null
            // key instead of failing on `get`.
            var mirrorGroupDetailValue1 = new _DetailValue(mirrorDetailEncodingDefinition, queryResult.Count > 0 ? queryResult.get(0)!.key! : null);
            var mirrorGroupDetailValue2 = new _DetailValue(mirrorDetailEncodingDefinition, queryResult.Count > 1 ? queryResult.get(1)!.key! : null);
            foreach (var valueEncodingDefinition in valueEncodingDefinitions)
            {
                // `index` is always 0 here. As a result the first group is built with
                // `seriesMirrored` false (0 != 0), the second with true (0 != 1), and both fall
                // back to `_buildDataSlices(0, 0)` when their mirror key is missing.
                int index = 0;
                var mirrorGroup1 = _createMirroredGroupData(queryResult.Count > 0 ? queryResult.get(0)!._dataSlices : dataSource._buildDataSlices(index, index), mirrorGroupDetailValue1, categoryEncodingDefinition, valueEncodingDefinition, categoryDimension, index != 0);
                var mirrorGroup2 = _createMirroredGroupData(queryResult.Count > 1 ? queryResult.get(1)!._dataSlices : dataSource._buildDataSlices(index, index), mirrorGroupDetailValue2, categoryEncodingDefinition, valueEncodingDefinition, categoryDimension, index != 1);
                // The two groups are linked both ways, so either one can reach its partner.
                mirrorGroup1._mirrorGroup = mirrorGroup2;
                mirrorGroup2._mirrorGroup = mirrorGroup1;
                groups.push(mirrorGroup1);
                groups.push(mirrorGroup2);

            }
            return groups;
        }
        /// <summary>
        /// Builds a separate data source from the given slices, so this mirror group's y dimension
        /// is computed only from the rows under its own mirror key, not from the whole plot.
        /// </summary>
        _CartesianMirrorGroupDataModel _createMirroredGroupData(IDataSlices dataSlices, IDetailValue detailValue, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IValueEncodingDefinition valueEncodingDefinition, IDimension? categoryDimension, bool seriesMirrored)
        {
            var mirrorGroupDataSource = _BuildInDataSourceBuilderCollection._defaultBuildInDataSourceBuilders()._buildDataSourceWithSlices(dataSlices, null, _pluginCollection);
            var mirrorGroupYDimension = _createYDimension(valueEncodingDefinition, mirrorGroupDataSource);
            return new _CartesianMirrorGroupDataModel(this, categoryDimension, mirrorGroupYDimension, categoryEncodingDefinition, valueEncodingDefinition, mirrorGroupDataSource != null ? mirrorGroupDataSource._buildDataSlices() : null, detailValue, seriesMirrored);
        }

        /// <summary>
        /// The order matters. The category dimension and models must exist before groups are
        /// prepared and before points are matched to leaves. Series must exist before
        /// `_addPointsToSeriesList` can fill them. Filtering runs per group after its series
        /// receive their points.
        /// </summary>
        public override void _initialize()
        {
            _createCategoryDimension();

            var groups = _prepareGroups(_dataSource, (ICartesianPlotDefinition)_definition);
            _createGroupSeriesList(groups);
            // The groups and points are stored in fields that other code reads; `___seriesList` is
            // rebuilt from empty on each call.
            ___groups = groups;
            ___points = _createPoints(groups);
            ___seriesList = new List<ICartesianSeriesData>();

            foreach (var group in groups)
            {
                _addPointsToSeriesList(___points, group._getCartesianSeriesListData());
                _excludeNullsFilterSeriesList(group._getCartesianSeriesListData());
                // Only the filtered series of each group are flattened into the plot-wide series
                // list, so series removed by `_excludeNullsFilterSeriesList` never reach it.
                ___seriesList.push(group._getCartesianFilteredSeriesListData().toArray());
            }
        }

        /// <summary>
        /// Returns the plot's own data source; `_createCategoryDimension` reads the category models
        /// and x dimension through this method rather than the field directly.
        /// </summary>
        protected IDataSource _getCategoryModelsDataSource()
        {
            return _dataSource;
        }
        /// <summary>
        /// Builds the x dimension and the category model tree from the same data source. On a
        /// category scale, it appends any model-derived values that the dimension lacks. On other
        /// scales, it sorts the root models by key instead.
        /// </summary>
        protected void _createCategoryDimension()
        {
            var dataSource = _getCategoryModelsDataSource();

            _categoryDimension = _createXDimension(_categoryEncodingDefinition, dataSource);

            _categoryModels = _createCategoryModels(dataSource);

            var categoryDimensionValues = _categoryDimension._dimensionValues();
            // Indexes existing dimension values by a hash of their key path plus raw value, so the
            // lookup below stays constant time per model value.
            var cachedCategoryDimensionValues = new _Map<DataValueType, IDimensionValue>();
            foreach (var categoryDimensionValue in categoryDimensionValues)
            {
                cachedCategoryDimensionValues._set(_generateHashKey(categoryDimensionValue._keys, categoryDimensionValue.rawValue), categoryDimensionValue);
            }

            if (_categoryDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.category)
            {
                var modelDimensionValues = _buildDimensionValues(_categoryModels);
                foreach (var modelDimensionValue in modelDimensionValues)
                {
                    // Only values missing from the dimension are added, so a category already
                    // present keeps its existing entry.
                    if (!cachedCategoryDimensionValues._has(_generateHashKey(modelDimensionValue._keys, modelDimensionValue.rawValue)))
                    {
                        _categoryDimension._addValue(modelDimensionValue);
                        // Called with the dimension's count after the add. For example, with 3
                        // existing values, the new value receives 4.
                        modelDimensionValue._updatevalue(_categoryDimension._dimensionValues().Count);
                    }
                }
            }
            else
            {
                // The sort applies only to the root list; children inside each model keep the
                // order the query returned.
                _categoryModels.sort((a, b) => _DataValueTypeComparer._defaultDataValueTypeComparer._compare(a.key!, b.key!));
            }

        }
        /// <summary>
        /// Queries the data source grouped by every category field and turns the grouping tree into
        /// category models. Groupings with no parent become root results, and all others are pushed
        /// into their parent's children. A null data source yields an empty list.
        /// </summary>
        protected List<ICategoryDataModel> _createCategoryModels(IDataSource dataSource)
        {
            var definition = _definition;
            var categoryEncodingDefinition = definition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            var dataFieldDefinitions = categoryEncodingDefinition._dataFieldDefinitions.slice();
            var orderByOptions = new List<QueryOrderByOption>();

            // Ordering uses the first category field, which is read before the list is reversed
            // below.
            orderByOptions.push(new QueryOrderByOption(categoryEncodingDefinition._dataSliceSortDefinition, dataFieldDefinitions.get(0)));

            var queryFilterOptions = new List<QueryFilterOption>();
            if (categoryEncodingDefinition._filterDefinition != null)
            {
                queryFilterOptions.push(new QueryFilterOption(categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }
            // When null exclusion is on, the same category filter is attached to every grouping
            // level.
            var categoryFilterDefinition = categoryEncodingDefinition._excludeNulls ? _FilterDefinition._categoryFilter : null;
            var groupByOptions = new List<QueryGroupByOption>();
            // Grouping is added in reverse field order. For fields [Region, City], City is pushed
            // first and Region second.
            foreach (var dataFieldDefinition in dataFieldDefinitions.reverse())
            {
                groupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(dataFieldDefinition, categoryEncodingDefinition._sortDefinition, categoryFilterDefinition, categoryEncodingDefinition._dateMode), null));
            }
            var aggregateOptions = new List<QueryAggregateOption>();
            // Adds the aggregates that the dimension text needs, so each grouping item carries
            // them into its category model.
            aggregateOptions.push(_buildDimensionTextQueryAggregateOptions().toArray());
            queryFilterOptions.push(_buildQueryFilterOptions().toArray());

            List<ICategoryDataModel> result = new List<ICategoryDataModel>();
            if (dataSource != null) 
            {
                var queryResult = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, _pluginCollection)
                    .filter(queryFilterOptions)
                    .aggregate(aggregateOptions)
                    .orderBy(orderByOptions)
                    .groupBy(groupByOptions)
                    .query();

                // The callback's return value becomes the parent passed to the callback for that
                // grouping's children, which is how the model tree mirrors the query grouping
                // tree.
                _TreeNodeUtility._traverseGrouping(queryResult.groups, null, 0, (categoryModelParent, queryGrouping, level) =>
                {
                    var categoryModel = new _CategoryDataModel(queryGrouping.key, queryGrouping._dataSlices, categoryModelParent, queryGrouping.definitions, queryGrouping.item);
                    if (categoryModelParent != null)
                    {
                        categoryModelParent._getChildren().push(categoryModel);
                    }
                    else
                    {
                        result.push(categoryModel);
                    }
                    return categoryModel;
                });
            }
            return result;
        }

        /// <summary>
        /// Adds series to each group. With a cluster or stack detail encoding, it queries the
        /// distinct detail keys and creates one series per key per group. Without one, it creates a
        /// single series per group from the group's slices. A null result from `_createSeries` is
        /// skipped, so a group can end up with fewer series.
        /// </summary>
        protected void _createGroupSeriesList(List<ICartesianGroupData> groups)
        {
            var dataSource = _dataSource;

            var detailEncodingDefinition = _definition._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            if (detailEncodingDefinition != null)
            {
                var query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, _pluginCollection);
                var groupByOptions = new List<QueryGroupByOption>();
                groupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(detailEncodingDefinition._dataFieldDefinition, detailEncodingDefinition._sortDefinition), null));
                var queryFilterOptions = new List<QueryFilterOption>();
                queryFilterOptions.push(_buildQueryFilterOptions().toArray());

                var queryResult = query
                    .filter(queryFilterOptions)
                    .groupBy(groupByOptions)
                    .query();

                // For every detail grouping in the result, each group is offered a series, so G
                // groups and K detail keys give up to G×K series.
                _TreeNodeUtility._traverseDFS(queryResult.groups, (queryGrouping, level) =>
                {
                    foreach (var group in groups)
                    {
                        var series = _createSeries(group, new _DetailValue(detailEncodingDefinition, queryGrouping.key), queryGrouping._dataSlices);
                        if (series != null)
                        {
                            group._getCartesianSeriesListData().push(series);
                        }
                    }
                });
            }
            else
            {
                foreach (var group in groups)
                {
                    var series = _createSeries(group, null, group._dataSlices);
                    if (series != null)
                    {
                        group._getCartesianSeriesListData().push(series);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes each point into every series of the same group whose detail value equals the
        /// point's, or into the series with no detail value when the point has none. This checks
        /// every point against every series, so its cost grows with points × series.
        /// </summary>
        void _addPointsToSeriesList(List<ICartesianPointData> points, List<ICartesianSeriesData> seriesList)
        {
            foreach (var point in points)
            {
                foreach (var series in seriesList)
                {
                    // Group identity is a reference comparison; a point is only placed in series
                    // of the exact group object that created it.
                    if (point._getCartesianGroupData() == series._getCartesianGroupData())
                    {
                        if ((point._detailValue() != null && series._detailValue() != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(point._detailValue()!, series._detailValue()!))
                            || (point._detailValue() == null && series._detailValue() == null))
                        {
                            series._getCartesianPointsData().push(point);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one query per group that groups the rows by mirror field, then detail field, then
        /// the category fields in reverse, and aggregates the y value with the label, legend,
        /// tooltip and extra values. Leaf groupings become points via `_buildPointsByGrouping`. The
        /// points are then collected in category model leaf order, so both the returned list and
        /// each group's point list follow the x axis order.
        /// </summary>
        protected virtual List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            var points = new List<ICartesianPointData>();
            var categoryEncodingDefinition = _definition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            // The reversed copy puts the deepest category field first, matching the grouping order
            // used in `_createCategoryModels`.
            var categoryDataFieldDefinitions = categoryEncodingDefinition._dataFieldDefinitions.slice().reverse();
            var detailEncodingDefinition = _definition._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            var mirrorGroupDetailEncodingDefinition = _getMirrorDetailEncodingDefinition();
            foreach (var group in groups)
            {
                var xDimension = group._x();
                var yDimension = group._y();

                var cachedXDimensionValues = new _Map<DataValueType, IDimensionValue>();
                // X values are cached by key path plus raw value only for category scales; other
                // scales leave the cache empty, so every lookup misses and builds a new value.
                if (xDimension!._getDefinition()._getDefaultScaleType() == ValueScaleType.category)
                {
                    foreach (var xDimensionValue in xDimension._dimensionValues())
                    {
                        var key = _generateHashKey(xDimensionValue._keys, xDimensionValue.rawValue);
                        cachedXDimensionValues._set(key, xDimensionValue);
                    }
                }

                var cachedYDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if (yDimension!._getDefinition()._getDefaultScaleType() == ValueScaleType.category)
                {
                    foreach (var yDimensionValue in yDimension._dimensionValues())
                    {
                        // Y values are cached by raw value alone, since a y value has no key path.
                        cachedYDimensionValues._set(yDimensionValue.rawValue!, yDimensionValue);
                    }
                }

                var queryFilterOptions = new List<QueryFilterOption>();
                var groupByOptions = new List<QueryGroupByOption>();
                var aggregateOptions = new List<QueryAggregateOption>();

                var query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(_dataSource, null, _pluginCollection);
                // The order of groupings sets the tree shape: the mirror field becomes the top
                // level and the detail field comes next, with category fields below. The branches
                // further down rely on that shape.
                if (mirrorGroupDetailEncodingDefinition != null)
                {
                    groupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(mirrorGroupDetailEncodingDefinition._dataFieldDefinition, mirrorGroupDetailEncodingDefinition._sortDefinition), null));
                }
                if (detailEncodingDefinition != null)
                {
                    groupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(detailEncodingDefinition._dataFieldDefinition, detailEncodingDefinition._sortDefinition), null));
                }
                if (categoryEncodingDefinition._excludeNulls)
                {
                    queryFilterOptions.push(new QueryFilterOption(_FilterDefinition._categoryFilter, categoryDataFieldDefinitions));
                }
                if (categoryEncodingDefinition._filterDefinition != null)
                {
                    queryFilterOptions.push(new QueryFilterOption(categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                }
                foreach (var categoryDataFieldDefinition in categoryDataFieldDefinitions)
                {
                    groupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(categoryDataFieldDefinition, categoryEncodingDefinition._sortDefinition, null, categoryEncodingDefinition._dateMode), null));
                }
                var yEncodingDefinition = group._yValueDefinition();
                if (yEncodingDefinition is IAggregateValueEncodingDefinition)
                {
                    var yAggregateEncodingDefinition = yEncodingDefinition as IAggregateValueEncodingDefinition;
                    var yDataFieldDefinition = yAggregateEncodingDefinition!._fieldDefinition;
                    // A missing aggregate defaults to sum. The result name joins the aggregate's
                    // string form, an underscore and the field name; `_buildPointsByGrouping`
                    // rebuilds the same name to read the value back.
                    var yAggregateEncodingDefinitionAggregate = yAggregateEncodingDefinition!._aggregate ?? Aggregate.sum;
                    var aggregateValueName = _EnumUtility._toStringFromAggregate(yAggregateEncodingDefinitionAggregate) + "_" + yDataFieldDefinition._getFieldName();
                    if (yAggregateEncodingDefinition._excludeNulls)
                    {
                        queryFilterOptions.push(new QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition> { yDataFieldDefinition }));
                    }
                    if (yAggregateEncodingDefinition._filterDefinition != null)
                    {
                        queryFilterOptions.push(new QueryFilterOption(yAggregateEncodingDefinition._filterDefinition, new List<IDataFieldDefinition> { }));
                    }
                    aggregateOptions.push(new QueryAggregateOption(yDataFieldDefinition, yAggregateEncodingDefinitionAggregate, aggregateValueName));
                }
                else if (yEncodingDefinition is IRangeValueEncodingDefinition)
                {
                    var yRangeEncodingDefinition = yEncodingDefinition as IRangeValueEncodingDefinition;

                    var lowerYDataFieldDefinition = yRangeEncodingDefinition!._lowerFieldDefinition;
                    var upperYDataFieldDefinition = yRangeEncodingDefinition._upperFieldDefinition;
                    var yRangeEncodingDefinitionAggregate = yRangeEncodingDefinition._aggregate;
                    // Without an explicit aggregate, the lower bound uses min and the upper bound
                    // uses max; with one, both bounds use it.
                    var lowerYAggregateFieldName = _EnumUtility._toStringFromAggregate(yRangeEncodingDefinitionAggregate ?? Aggregate.min) + "_" + lowerYDataFieldDefinition._getFieldName();
                    var upperYAggregateFieldName = _EnumUtility._toStringFromAggregate(yRangeEncodingDefinitionAggregate ?? Aggregate.max) + "_" + upperYDataFieldDefinition._getFieldName();
                    if (yRangeEncodingDefinition!._excludeNulls)
                    {
                        queryFilterOptions.push(new QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition> { lowerYDataFieldDefinition, upperYDataFieldDefinition }));
                    }
                    if (yRangeEncodingDefinition._filterDefinition != null)
                    {
                        queryFilterOptions.push(new QueryFilterOption(yRangeEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    aggregateOptions.push(new QueryAggregateOption(lowerYDataFieldDefinition, yRangeEncodingDefinitionAggregate ?? Aggregate.min, lowerYAggregateFieldName));
                    aggregateOptions.push(new QueryAggregateOption(upperYDataFieldDefinition, yRangeEncodingDefinitionAggregate ?? Aggregate.max, upperYAggregateFieldName));
                }

                // After the reversal, the last entry is the first original category field; for
                // [Region, City] it is Region.
                var lastCategoryDataFieldDefinition = categoryDataFieldDefinitions.get(categoryDataFieldDefinitions.Count - 1);
                aggregateOptions.push(new QueryAggregateOption(lastCategoryDataFieldDefinition, Aggregate.sum, _EnumUtility._toStringFromAggregate(Aggregate.sum) + "_" + lastCategoryDataFieldDefinition._getFieldName()));

                aggregateOptions.push(_buildLegendQueryAggregateOptions().toArray());
                aggregateOptions.push(_buildDataLabelQueryAggregateOptions().toArray());
                aggregateOptions.push(_buildTooltipQueryAggregateOptions().toArray());
                aggregateOptions.push(_buildExtendQueryAggregateOptions().toArray());
                queryFilterOptions.push(_buildQueryFilterOptions().toArray());

                var queryResult = query
                    .filter(queryFilterOptions)
                    .groupBy(groupByOptions)
                    .aggregate(aggregateOptions)
                    .query();

                List<IQueryGrouping> parentGroups = new List<IQueryGrouping>();
                // In mirrored mode, only the subtree under the top-level grouping whose key equals
                // this group's mirror key is used. If no grouping matches, `parentGroups` stays
                // empty and the group gets no points.
                if (mirrorGroupDetailEncodingDefinition != null && group is ICartesianMirrorGroupData)
                {

                    var parentGroup = queryResult.groups.find(g => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(g.key, (group as ICartesianMirrorGroupData)!._mirrorDimension()!._key()));
                    if (parentGroup != null)
                    {
                        parentGroups = parentGroup._getChildren();
                    }
                }
                else
                {
                    parentGroups = queryResult.groups;
                }
                var pointsMap = new _Map<DataValueType, List<ICartesianPointData>>();
                // With a detail encoding, each child grouping is a detail key, and its children
                // hold the category levels. The detail value is taken from it before the category
                // levels are walked.
                if (detailEncodingDefinition != null)
                {
                    foreach (var childGroup in parentGroups)
                    {
                        var detailValue = new _DetailValue(detailEncodingDefinition, childGroup.key!);
                        _buildPointsByGrouping(group, detailValue, childGroup._getChildren(), categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                    }
                }
                else
                {
                    _buildPointsByGrouping(group, null, parentGroups, categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                }

                // Walks the category model leaves in tree order and pulls points by their hash
                // key. Points whose x key has no matching leaf model are never added, and a leaf
                // can contribute several points, one per detail value.
                _TreeNodeUtility._traverseDFS(_categoryModels, (categoryModel, level) =>
                {
                    if (categoryModel._getChildren().Count > 0)
                        return;

                    var childPoints = pointsMap._get(_generateHashKey(categoryModel._getKeys(), categoryModel.key));
                    if (childPoints != null)
                    {
                        foreach (var point in childPoints)
                        {
                            points.push(point);
                            group._getCartesianPointsData().push(point);
                        }
                    }
                });
            }
            return points;
        }
        /// <summary>
        /// Groups the filtered rows by the mirror field alone. The resulting top-level groupings
        /// supply the keys and slices for the two sides of each mirrored pair.
        /// </summary>
        List<IQueryGrouping> _getMirroedCategoryModelsChildren(IDataSource dataSource, ISingleFieldDetailEncodingDefinition mirrorGroupDetailEncodingDefinition)
        {
            var query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, _pluginCollection);

            var groupByOptions = new List<QueryGroupByOption>();
            var queryFilterOptions = new List<QueryFilterOption>();


            groupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(mirrorGroupDetailEncodingDefinition._dataFieldDefinition, mirrorGroupDetailEncodingDefinition._sortDefinition, null), null));

            queryFilterOptions.push(_buildQueryFilterOptions().toArray());

            var queryResult = query
                .filter(queryFilterOptions)
                .groupBy(groupByOptions)
                .query();

            return queryResult.groups;
        }

        /// <summary>
        /// Builds the x value of a leaf grouping from its key path. It climbs at most as many
        /// parents as there are category fields, so the detail and mirror levels above them are
        /// left out. For fields [Region, City], a leaf with City = "A" under Region = "East" gives
        /// keys ["East", "A"] after the reverse.
        /// </summary>
        protected IDimensionValue _getXDimensionValue(IQueryGrouping node, List<IDataFieldDefinition> categoryDataFieldDefinitions, IDimension xDimension, _Map<DataValueType, IDimensionValue> cachedXDimensionValues)
        {
            var level = categoryDataFieldDefinitions.Count - 1;
            var parentGroup = node;
            var xDimensionValueKeys = new List<DataValueType>();
            while (parentGroup != null && level >= 0)
            {
                xDimensionValueKeys.push(parentGroup.key);
                parentGroup = parentGroup._getParent();
                level--;
            }
            // Reversed so the keys run from the outermost category level to the leaf, the same
            // order used for the cached dimension values.
            xDimensionValueKeys = xDimensionValueKeys.reverse();
            var key = _generateHashKey(xDimensionValueKeys, node.key);
            var dimensionValue = cachedXDimensionValues._get(key);
            if (dimensionValue != null)
            {
                return dimensionValue;
            }
            else
            {
                // A cache miss creates a new value that is not added to the dimension, so it is
                // not shared with other points.
                return new _DimensionValue(node.key, xDimensionValueKeys, null);
            }
        }
        /// <summary>
        /// Creates at most one point per leaf grouping and files it in `pointsMap` under the hash
        /// of its x key path and raw value. Points for the same x, such as those with different
        /// detail values, share one list.
        /// </summary>
        protected virtual void _buildPointsByGrouping(ICartesianGroupData group, IDetailValue? detailValue, List<IQueryGrouping> groupings, List<IDataFieldDefinition> categoryDataFieldDefinitions, IDimension xDimension, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedXDimensionValues, _Map<DataValueType, IDimensionValue> cachedYDimensionValues, _Map<DataValueType, List<ICartesianPointData>> pointsMap)
        {

            _TreeNodeUtility._traverseDFS(groupings, (node, level) =>
            {
                if (node._getChildren().Count > 0)
                    return;
                var xDimensionValue = _getXDimensionValue(node, categoryDataFieldDefinitions, xDimension, cachedXDimensionValues);
                ICartesianPointData? point = null;
                var yEncodingDefinition = group._yValueDefinition();
                if (yEncodingDefinition is IAggregateValueEncodingDefinition)
                {
                    var yAggregateEncodingDefinition = yEncodingDefinition as IAggregateValueEncodingDefinition;
                    var yDataFieldDefinition = yAggregateEncodingDefinition!._fieldDefinition;
                    var yAggregateEncodingDefinitionAggregate = yAggregateEncodingDefinition._aggregate ?? Aggregate.sum;
                    var aggregateValueFieldName = _EnumUtility._toStringFromAggregate(yAggregateEncodingDefinitionAggregate) + "_" + yDataFieldDefinition._getFieldName();
                    // The aggregated value is read from the grouping item under the same name that
                    // `_createPoints` gave the aggregate.
                    var aggregateValueKey = node.item._get(aggregateValueFieldName);
                    var yDimensionValue = cachedYDimensionValues._get(aggregateValueKey);
                    if (yDimensionValue == null)
                    {
                        yDimensionValue = new _DimensionValue(aggregateValueKey, null, null);
                    }
                    // On a category y scale, the cached or new value is discarded and replaced by
                    // a linear search of the dimension's values. If no raw value matches, the
                    // value stays null and no point is created.
                    if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.category)
                    {
                        yDimensionValue = null;
                        foreach (var yDimDiamensionValue in yDimension._dimensionValues())
                        {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(aggregateValueKey, yDimDiamensionValue.rawValue))
                            {
                                yDimensionValue = yDimDiamensionValue;
                                break;
                            }

                        }
                    }
                    if (yDimensionValue != null)
                    {
                        point = new _CartesianCategoryAggregateValuePointDataModel(group, node._dataSlices, xDimensionValue, yDimensionValue, detailValue, _getExtendValues(node.item), node.item);
                    }
                }
                else if (yEncodingDefinition is IRangeValueEncodingDefinition)
                {
                    var yRangeEncodingDefinition = yEncodingDefinition as IRangeValueEncodingDefinition;

                    var lowerYDataFieldDefinition = yRangeEncodingDefinition!._lowerFieldDefinition;
                    var upperYDataFieldDefinition = yRangeEncodingDefinition._upperFieldDefinition;
                    var yRangeEncodingDefinitionAggregate = yRangeEncodingDefinition._aggregate;
                    var lowerAggregateValueFieldName = _EnumUtility._toStringFromAggregate(yRangeEncodingDefinitionAggregate ?? Aggregate.min) + "_" + lowerYDataFieldDefinition._getFieldName();
                    var upperAggregateValueFieldName = _EnumUtility._toStringFromAggregate(yRangeEncodingDefinitionAggregate ?? Aggregate.max) + "_" + upperYDataFieldDefinition._getFieldName();
                    var lowerAggregateValueKey = node.item._get(lowerAggregateValueFieldName);
                    var lowerYDimensionValue = cachedYDimensionValues._get(lowerAggregateValueKey);
                    if (lowerYDimensionValue == null)
                    {
                        lowerYDimensionValue = new _DimensionValue(lowerAggregateValueKey, null, null);
                    }
                    var upperAggregateValueKey = node.item._get(upperAggregateValueFieldName);
                    var upperYDimensionValue = cachedYDimensionValues._get(upperAggregateValueKey);
                    if (upperYDimensionValue == null)
                    {
                        upperYDimensionValue = new _DimensionValue(upperAggregateValueKey, null, null);
                    }
                    // Both bounds are searched separately on a category scale. If either bound has
                    // no matching dimension value, no range point is created.
                    if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.category)
                    {
                        lowerYDimensionValue = null;
                        foreach (var yDimDiamensionValue in yDimension._dimensionValues())
                        {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(lowerAggregateValueKey, yDimDiamensionValue.rawValue))
                            {
                                lowerYDimensionValue = yDimDiamensionValue;
                                break;
                            }

                        }
                        upperYDimensionValue = null;
                        foreach (var yDimDiamensionValue in yDimension._dimensionValues())
                        {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(upperAggregateValueKey, yDimDiamensionValue.rawValue))
                            {
                                upperYDimensionValue = yDimDiamensionValue;
                                break;
                            }

                        }
                    }
                    if (lowerYDimensionValue != null)
                    {
                        if (upperYDimensionValue != null)
                        {
                            point = new _CartesianCategoryRangeValuePointDataModel(group, node._dataSlices, xDimensionValue, lowerYDimensionValue, upperYDimensionValue, detailValue, _getExtendValues(node.item), node.item);
                        }
                    }
                }
                if (point != null)
                {

                    // The key is built from the x value's own key path and raw value, the same
                    // scheme `_createPoints` uses when it looks points up from category model
                    // leaves.
                    var hashKey = _generateHashKey(xDimensionValue._keys, xDimensionValue.rawValue);
                    var dimensionPoints = pointsMap._get(hashKey);
                    if (dimensionPoints == null)
                    {
                        dimensionPoints = new List<ICartesianPointData>();
                        pointsMap._set(hashKey, dimensionPoints);
                    }
                    dimensionPoints.push(point);
                }
            });
        }
    }
}
