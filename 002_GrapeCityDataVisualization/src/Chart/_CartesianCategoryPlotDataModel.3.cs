/*
 * Builds the data model for a cartesian chart whose x axis is a category axis, turning the data
 * source into category trees, value groups, series and points. _initialize runs the steps in a
 * fixed order: it builds the category dimension and category model tree, then the groups (one per
 * value definition, or a lower/upper pair per value definition when an error-group detail exists),
 * then the points, then the series, and finally links each point to its series. Each stage runs a
 * query over the data source with filter, group-by and aggregate options; aggregate aliases of the
 * form "aggregateName.fieldName" link the queries that compute values to the code that reads them
 * back. Points are matched to category leaves and dimension values through hash keys made by
 * _generateHashKey from a key path and a raw value. Hierarchical dimensions are built lazily from
 * the same category tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianCategoryPlotDataModel:_CartesianPlotDataModel,ICartesianCategoryPlotDataModel
    {
        /// <summary>
        /// Category encoding passed to the constructor; it supplies the field list for the
        /// hierarchical dimensions, and the groups receive it.
        /// </summary>
        protected readonly ICartesianCategoryEncodingDefinition _categoryEncodingDefinition;
        /// <summary>
        /// The x (category) dimension; it stays null until _createCategoryDimension runs in
        /// _initialize, so the group builders must run after that step.
        /// </summary>
        protected IDimension _categoryDimension;
        /// <summary>
        /// Lazily built by _getHierarchicalDimensions; null means the dimensions have not been
        /// computed yet.
        /// </summary>
        protected List<IDimension> _hierarchicalDimensions;
        /// <summary>
        /// Root nodes of the category tree; deeper levels hang off each node's children. Empty
        /// until _createCategoryDimension replaces it.
        /// </summary>
        protected List<ICategoryDataModel> _categoryModels;
        public _CartesianCategoryPlotDataModel(IDataSource dataSource, ICartesianPlotDefinition definition, ICartesianCategoryEncodingDefinition categoryEncodingDefinition):base(dataSource, definition)
        {
            this._categoryEncodingDefinition = categoryEncodingDefinition;
            this._categoryModels = new List<ICategoryDataModel>();
            this._hierarchicalDimensions = null;
            this._categoryDimension = null;
        }
        public List<ICategoryDataModel> categoryModels
        {
            get
            {
                return this._categoryModels;
            }
        }
        /// <summary>
        /// Builds, on first call only, one linear dimension for each category field after the
        /// first, then walks the category tree so that non-leaf nodes add their values to the
        /// matching dimension. With fields A, B, C this gives two dimensions, for B and C, and A
        /// gets none. Later calls return the cached list even if the category models change, and a
        /// single field gives an empty list.
        /// </summary>
        public List<IDimension> _getHierarchicalDimensions()
        {
            if (this._hierarchicalDimensions == null)
            {
                List<IDataFieldDefinition> dataFieldDefinitions = this._categoryEncodingDefinition._dataFieldDefinitions;
                this._hierarchicalDimensions = new List<IDimension>();
                for (int i = 0; i < dataFieldDefinitions.Count; i += 1)
                {
                    // The first field is skipped: it forms the outermost level, which the category
                    // dimension itself already covers.
                    if (i != 0)
                    {
                        IDataFieldDefinition dataFieldDefinition = dataFieldDefinitions[i];
                        this._hierarchicalDimensions.push(new _Dimension(new _DimensionDefinition(this._categoryEncodingDefinition, new List<IDataFieldDefinition> { dataFieldDefinition }, ValueScaleType.linear), dataFieldDefinition._dataField._name));
                    }
                }
                // Must run after the list is filled, because _computeHierarchicalDimensions
                // searches _hierarchicalDimensions for a match.
                _TreeNodeUtility._traverseDFS<ICategoryDataModel>(this._categoryModels, this._computeHierarchicalDimensions, 0);
            }
            return this._hierarchicalDimensions;
        }
        /// <summary>
        /// Returns the first detail definition in the error group, or null if none exists. This
        /// "mirror" detail splits each value into a lower and an upper group; the other
        /// detail-handling methods filter the error group out and use the remaining details.
        /// </summary>
        protected ISingleDataFieldDetailEncodingDefinition _findMirrorDetailEncodingDefinition()
        {
            List<ISingleDataFieldDetailEncodingDefinition> detailDefinitions = this._cartesianPlotDefinition()._detailDefinitions();
            List<ISingleDataFieldDetailEncodingDefinition> list = detailDefinitions.filter(d => d._group == DetailGroup.error);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
        /// <summary>
        /// Chooses between paired lower/upper groups and plain groups, depending on whether an
        /// error-group detail exists. It reads _categoryDimension, so _createCategoryDimension has
        /// to run first.
        /// </summary>
        private List<ICartesianGroupDataModel> _buildGroups(IDataSource dataSource, ICartesianPlotDefinition definition)
        {
            IValueEncodingDefinition[] valueDefinitions = definition._valueDefinitions();
            ISingleDataFieldDetailEncodingDefinition mirrorDetailEncodingDefinition = this._findMirrorDetailEncodingDefinition();
            if (mirrorDetailEncodingDefinition != null)
            {
                return this._buildGroupsWithMirrorDetailDefinition(dataSource, mirrorDetailEncodingDefinition, valueDefinitions, this._categoryEncodingDefinition, this._categoryDimension);
            }
            return this._buildGroupsWithoutMirrorDetailDefinition(dataSource, valueDefinitions, this._categoryEncodingDefinition, this._categoryDimension);
        }
        /// <summary>
        /// Makes one group per value definition, each with its own y dimension computed over the
        /// whole data source. An empty value definition array gives no groups.
        /// </summary>
        private List<ICartesianGroupDataModel> _buildGroupsWithoutMirrorDetailDefinition(IDataSource dataSource, IValueEncodingDefinition[] valueDefinitions, ICartesianCategoryEncodingDefinition categoryEncodingDefinition, IDimension categoryDimesion)
        {
            IDimension yDimension = null;

            List<ICartesianGroupDataModel> groups = new List<ICartesianGroupDataModel>();
            foreach (var valueDefinition in valueDefinitions)
            {
                yDimension = this._createYDimension(valueDefinition, dataSource);
                groups.push(this._createGroup(categoryDimesion, yDimension, categoryEncodingDefinition, valueDefinition, dataSource._buildDataSlices(null, null)));
            }
            return groups;
        }
        /// <summary>
        /// For each value definition, makes two groups: the first grouping of the mirror detail
        /// field counts as lower and the second as upper. The two groups point at each other
        /// through _mirrorGroup. With two value definitions the result is [lower1, upper1, lower2,
        /// upper2].
        /// </summary>
        private List<ICartesianGroupDataModel> _buildGroupsWithMirrorDetailDefinition(IDataSource dataSource, ISingleDataFieldDetailEncodingDefinition mirrorDetailEncodingDefinition, IValueEncodingDefinition[] valueDefinitions, ICartesianCategoryEncodingDefinition categoryEncodingDefinition, IDimension categoryDimesion)
        {
            List<IQueryGrouping> lowerUpperGroupingList = this._queryMirrorDetailGrouping(dataSource, mirrorDetailEncodingDefinition);
            List<ICartesianGroupDataModel> groups = new List<ICartesianGroupDataModel>();
            //构建低值 高值detail 维度点
            _DetailValue lowerDetailValue = new _DetailValue(mirrorDetailEncodingDefinition, lowerUpperGroupingList.Count > 0 ? lowerUpperGroupingList[0].key : null);
            _DetailValue upperDetailValue = new _DetailValue(mirrorDetailEncodingDefinition, lowerUpperGroupingList.Count > 1 ? lowerUpperGroupingList[1].key : null);
            foreach (var valueDefinition in valueDefinitions)
            {
                // index is 0 on every pass, so the lower group gets mirror = false (0 != 0) and
                // the upper group gets mirror = true (0 != 1). Fallback slices come from
                // _buildDataSlices(0, 0).
                int index = 0;
                //构建上下限数字维度
                ICartesianMirrorGroupDataModel lowerYDimension = this._createMirrorGroupDimension(lowerUpperGroupingList.Count > 0 ? lowerUpperGroupingList[0]._dataSlices : dataSource._buildDataSlices(index, index), lowerDetailValue, categoryEncodingDefinition, valueDefinition, categoryDimesion, index != 0);
                ICartesianMirrorGroupDataModel upperYDimension = this._createMirrorGroupDimension(lowerUpperGroupingList.Count > 1 ? lowerUpperGroupingList[1]._dataSlices : dataSource._buildDataSlices(index, index), upperDetailValue, categoryEncodingDefinition, valueDefinition, categoryDimesion, index != 1);
                // The links are set both ways, so each group of the pair can reach the other.
                lowerYDimension._mirrorGroup = upperYDimension;
                groups.push(lowerYDimension);
                groups.push(upperYDimension);
                upperYDimension._mirrorGroup = lowerYDimension;
            }
            return groups;
        }
        /// <summary>
        /// Wraps the given slices in a new data source and computes the y dimension from that
        /// subset only, so the lower and upper groups each get a value range based on their own
        /// rows. If the builder returns null, the group gets null slices.
        /// </summary>
        private ICartesianMirrorGroupDataModel _createMirrorGroupDimension(IDataSlices slices, IDetailValue detailValue, ICartesianCategoryEncodingDefinition categoryEncodingDefinition, IValueEncodingDefinition valueDefinition, IDimension categoryDimension, bool mirror)
        {
            IDataSource yDimensionDataSource = _BuildInDataSourceBuilderCollection._defaultBuildInDataSourceBuilders()._buildDataSourceWithSlices(slices, null, this._cartesianPlotDefinition()._pluginCollection);
            IDimension yDimension = this._createYDimension(valueDefinition, yDimensionDataSource);
            return new _CartesianMirrorGroupDataModel(this, categoryDimension, yDimension, categoryEncodingDefinition, valueDefinition, yDimensionDataSource != null ? yDimensionDataSource._buildDataSlices(null, null) : null, detailValue, mirror);
        }
        /// <summary>
        /// Order matters here: the category dimension and models come first because the groups and
        /// points read them. Points are made before series, and are then attached to a series of
        /// their own group that has a matching detail value.
        /// </summary>
        public override void _initialize()
        {
            this._createCategoryDimension();
            List<ICartesianGroupDataModel> groups = this._buildGroups(this._dataSource, this._cartesianPlotDefinition());

            this.___groups = groups;
            this.___seriesList = new List<ICartesianSeriesDataModel>();
            this.___points = this._createPoints(groups);
            this._createGroupSeriesList(groups);
            for (int i = 0; i < groups.Count; i += 1)
            {
                ICartesianGroupDataModel group = groups[i];
                // Each group's series list goes through the null filter before its points are
                // attached and before its filtered list is copied into the plot-wide series list.
                this._excludeNullsFilterSeriesList(group._seriesList());
                // The full point list is passed for every group; _excludeNullsFilterPoint keeps
                // only the pairs whose point and series share the same group.
                this._excludeNullsFilterPoint(this.___points, group._seriesList());
                this.___seriesList.push(group._filteredSeriesList().toArray());
            }
        }
        /// <summary>
        /// Returns the plot's own data source; both the category dimension and the category models
        /// are built from it.
        /// </summary>
        protected IDataSource _getCategoryModelsDataSource()
        {
            return this._dataSource;
        }
        /// <summary>
        /// Builds the x dimension and the category tree. For a linear category scale, it then
        /// appends any data-driven values the dimension lacks; for any other scale, it sorts the
        /// root category models by key instead.
        /// </summary>
        protected void _createCategoryDimension()
        {
            IDataSource dataSource = this._getCategoryModelsDataSource();
            this._categoryDimension = this._createXDimension(this._categoryEncodingDefinition, dataSource);
            this._categoryModels = this._createCategoryModels(dataSource);
            // Indexes the values the dimension already has by hash key, so values taken from the
            // data can be checked against them.
            var fixedDimensionValuesHashTable = new _Map<DataValueType, IDimensionValue>();
            List<IDimensionValue> dimensionValues = this._categoryDimension._dimensionValues();
            foreach (var dimensionValue in dimensionValues)
            {
                fixedDimensionValuesHashTable._set(this._generateHashKey(dimensionValue._keys, dimensionValue.rawValue), dimensionValue);
            }
            if (this._categoryDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.linear)
            {
                // Only linear category scales take extra values from the data; their position is
                // set from the growing value count.
                List<IDimensionValue> dataDimensionValues = this._buildDimensionValues(this._categoryModels);
                //(^ moving dimensionValue from data to dimension ^)
                foreach (var dimensionValue in dataDimensionValues)
                {
                    if (!fixedDimensionValuesHashTable._has(this._generateHashKey(dimensionValue._keys, dimensionValue.rawValue)))
                    {
                        this._categoryDimension._addValue(dimensionValue);
                        // _updatevalue gets the count after the add. If the dimension held 3
                        // values, the first new value gets 4 and the next gets 5.
                        dimensionValue._updatevalue(this._categoryDimension._dimensionValues().Count);
                    }
                }
            }
            else
            {
                // Only the root level is sorted here, using the default comparer on the keys;
                // child order stays as the query returned it.
                this._categoryModels.sort((a, b) => _DataValueTypeComparer._defaultDataValueTypeComparer._compare(a.key, b.key));
            }
        }
        /// <summary>
        /// Runs a grouped query that nests rows by the category fields and turns each query
        /// grouping into a _CategoryDataModel, linking children under their parents. A null data
        /// source gives an empty list.
        /// </summary>
        protected List<ICategoryDataModel> _createCategoryModels(IDataSource dataSource)
        {
            // Reads the category encoding again from the plot's encodings rather than from
            // _categoryEncodingDefinition.
            var encodingDefinition = this._cartesianPlotDefinition()._getEncodingsDefinition()._getCategoryEncodingDefinition() as ICartesianCategoryEncodingDefinition;

            List<IDataFieldDefinition> dataFieldDefinitions = encodingDefinition._dataFieldDefinitions.slice();

            //构建filter options
            List<QueryFilterOption> queryFilterOptions = new List<QueryFilterOption>();

            List<QueryOrderByOption> queryOrderByOptions = new List<QueryOrderByOption>();
            // Ordering uses only the first category field, together with the encoding's slice sort
            // definition.
            queryOrderByOptions.push(new QueryOrderByOption(encodingDefinition._dataSliceSortDefinition, dataFieldDefinitions.@get(0)));

            if (encodingDefinition._filterDefinition != null)
            {
                // The category filter gets an empty field list, unlike the exclude-nulls filters,
                // which name their fields.
                queryFilterOptions.push(new QueryFilterOption(encodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            // When excludeNulls is set, the category filter is attached to every group-by level
            // below, so groupings are built with nulls excluded.
            _FilterDefinition excludeNullsFilterDefinition = encodingDefinition._excludeNulls ? _FilterDefinition._categoryFilter : null;

            //构建分组 options
            List<QueryGroupByOption> queryGroupByOptions = new List<QueryGroupByOption>();

            // Group-bys are added in reverse field order: fields A, B, C give group-by options C,
            // B, A.
            foreach (var dataFieldDefinition in dataFieldDefinitions.reverse())
            {
                queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(dataFieldDefinition, encodingDefinition._sortDefinition, excludeNullsFilterDefinition, encodingDefinition._dateMode), null));
            }

            //构建aggregate options
            List<QueryAggregateOption> queryAggregateOptions = new List<QueryAggregateOption>();

            // The shared plot filters and text aggregates are added after the category-specific
            // options.
            queryFilterOptions.push(this._buildQueryFilterOptions().toArray());

            queryAggregateOptions.push(this._buildTextQueryAggregateOptions().toArray());

            List<ICategoryDataModel> categoryModels = new List<ICategoryDataModel>();
            if (dataSource != null)
            {
                // The callback's return value becomes the parent argument for that grouping's
                // children. Roots get a null parent and go into the returned list; deeper nodes go
                // only into their parent's children.
                _TreeNodeUtility._traverseGrouping<ICategoryDataModel, IQueryGrouping>(_BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, this._definition()._pluginCollection).filter(queryFilterOptions).aggregate(queryAggregateOptions).orderBy(queryOrderByOptions).groupBy(queryGroupByOptions).query().groups, null, 0, (parent, traverseNode, index) =>
                {
                    var node = new _CategoryDataModel(traverseNode.key, traverseNode._dataSlices, parent, traverseNode.definitions, traverseNode.item);

                    if (parent != null)
                    {
                        parent._getChildren().push(node);
                    } else
                    {
                        categoryModels.push(node);
                    }

                    return node;
                });
            }

            return categoryModels;
        }
        /// <summary>
        /// Creates the series for every group. If a non-error detail exists, its first definition
        /// is grouped over the filtered data and each distinct detail value yields one series in
        /// every group. Otherwise each group gets one series with no detail value.
        /// </summary>
        protected void _createGroupSeriesList(List<ICartesianGroupDataModel> groups)
        {
            List<ISingleDataFieldDetailEncodingDefinition> detailDefinitions = this._cartesianPlotDefinition()._detailDefinitions().filter(d => d._group != DetailGroup.error);
            // Only the first non-error detail definition is used; any others are ignored here.
            if (detailDefinitions != null && detailDefinitions.Count > 0)
            {
                ISingleDataFieldDetailEncodingDefinition detailDefinition = detailDefinitions[0];
                //构建filter options
                List<QueryFilterOption> queryFilterOptions = new List<QueryFilterOption>();

                queryFilterOptions.push(this._buildQueryFilterOptions().toArray());

                //构建分组 options
                List<QueryGroupByOption> queryGroupByOptions = new List<QueryGroupByOption>();

                queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(detailDefinition._dataFieldDefinition, detailDefinition._sortDefinition, null, null), null));

                IQuery query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(this._dataSource, null, this._definition()._pluginCollection);

                // The query groups by one field only, so the walk visits one level of groupings,
                // one per distinct detail value.
                _TreeNodeUtility._traverseDFS<IQueryGrouping>(query.filter(queryFilterOptions).groupBy(queryGroupByOptions).query().groups, (groupingNode, index) =>
                {
                    foreach (ICartesianGroupDataModel group in groups)
                    {
                        // Each series gets the detail grouping's slices, not the group's, so
                        // within each group the series split the rows by detail value.
                        ICartesianSeriesDataModel series = this._createSeries(group, new _DetailValue(detailDefinition, groupingNode.key), groupingNode._dataSlices);
                        group._seriesList().push(series);
                    }
                }, 0);
            } else
            {
                foreach (ICartesianGroupDataModel group in groups)
                {
                    // Without a detail field the series uses the whole group's slices; a null from
                    // _createSeries adds nothing.
                    ICartesianSeriesDataModel series = this._createSeries(group, null, group._dataSlices);
                    if (series != null)
                    {
                        group._seriesList().push(series);
                    }
                }
            }
        }
        /// <summary>
        /// Attaches each point to every series of the same group whose detail value equals the
        /// point's, with two null detail values counting as equal. The point is pushed into the
        /// series and the series is set on the point. The cost is points times series for each
        /// call.
        /// </summary>
        private void _excludeNullsFilterPoint(List<ICartesianPointDataModel> points, List<ICartesianSeriesDataModel> seriesList)
        {
            foreach (var point in points)
            {
                foreach (var series in seriesList)
                {
                    if (point._group() == series._group())
                    {
                        // A point with a detail value never matches a series without one, and the
                        // reverse also holds.
                        if ((point._detailValue() != null && series._detailValue() != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(point._detailValue(), series._detailValue())) || (point._detailValue() == null && series._detailValue() == null))
                        {
                            series.points().push(point);
                            point._setSeries(series);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the points group by group. Each group runs its own query: rows are grouped by the
        /// mirror detail field if present, then by the first non-error detail field if present,
        /// then by the category fields in reverse order. The y values are aggregated under alias
        /// texts. Points are built from the leaf groupings, bucketed by x hash key, and then
        /// collected in the order of the category tree's leaves.
        /// </summary>
        protected virtual List<ICartesianPointDataModel> _createPoints(List<ICartesianGroupDataModel> groups)
        {
            ICartesianCategoryEncodingDefinition categoryEncodingDefinition = this._cartesianPlotDefinition()._getEncodingsDefinition()._getCategoryEncodingDefinition() as ICartesianCategoryEncodingDefinition;
            // Reversed field order matches the group-by order in _createCategoryModels, so the
            // grouping paths line up with the category tree.
            List<IDataFieldDefinition> dataFieldDefinitions = categoryEncodingDefinition._dataFieldDefinitions.slice().reverse();
            List<ISingleDataFieldDetailEncodingDefinition> detailDefinitions = this._cartesianPlotDefinition()._detailDefinitions().filter(d => d._group != DetailGroup.error);
            ISingleDataFieldDetailEncodingDefinition mirrorDetailDefinition = this._findMirrorDetailEncodingDefinition();

            List<ICartesianPointDataModel> points = new List<ICartesianPointDataModel>();
            for (int i = 0; i < groups.Count; i += 1)
            {
                ICartesianGroupDataModel group = groups[i];
                //构建维度
                IDimension xDimension = group._x();

                IDimension yDimension = group._y();
                var cachedXDimensionValues = new _Map<DataValueType, IDimensionValue>();
                // For linear scales, the existing x values are indexed by key-path hash so
                // _computeXDimensionValue can reuse them. For other scales the cache stays empty
                // and new values are always made.
                if (xDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.linear)
                {
                    foreach (var xDimensionValue in xDimension._dimensionValues())
                    {
                        DataValueType key = this._generateHashKey(xDimensionValue._keys, xDimensionValue.rawValue);
                        cachedXDimensionValues._set(key, xDimensionValue);
                    }
                }
                var cachedYDimensionValues = new _Map<DataValueType, IDimensionValue>();
                // Y values are indexed by raw value alone, which is the key _getYDimensionValues
                // looks them up by.
                if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.linear)
                {
                    foreach (var yDimensionValue in yDimension._dimensionValues())
                    {
                        cachedYDimensionValues._set(yDimensionValue.rawValue, yDimensionValue);
                    }
                }

                var queryFilterOptions = new List<QueryFilterOption>();
                var queryGroupByOptions = new List<QueryGroupByOption>();
                var queryAggregateOptions = new List<QueryAggregateOption>();
                IQuery query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(this._dataSource, null, this._definition()._pluginCollection);
                // The mirror field becomes the outermost group-by level, so the first level of the
                // result has to be peeled off below for mirror groups.
                if (mirrorDetailDefinition != null)
                {
                    queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(mirrorDetailDefinition._dataFieldDefinition, mirrorDetailDefinition._sortDefinition, null, null), null));
                }
                if (detailDefinitions.Count > 0)
                {
                    ISingleDataFieldDetailEncodingDefinition groupDetailDefinition = detailDefinitions[0];
                    queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(groupDetailDefinition._dataFieldDefinition, groupDetailDefinition._sortDefinition, null, null), null));
                }
                if (categoryEncodingDefinition._excludeNulls)
                {
                    //构建过滤掉y轴值全是null的options
                    queryFilterOptions.push(new QueryFilterOption(_FilterDefinition._categoryFilter, dataFieldDefinitions));
                }
                if (categoryEncodingDefinition._filterDefinition != null)
                {
                    queryFilterOptions.push(new QueryFilterOption(categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                }
                foreach (var dataFieldDefinition in dataFieldDefinitions)
                {
                    queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(dataFieldDefinition, categoryEncodingDefinition._sortDefinition, null, categoryEncodingDefinition._dateMode), null));
                }

                IValueEncodingDefinition yValueDefinition = group._yValueDefinition();
                if (yValueDefinition is IAggregateValueEncodingDefinition)
                {
                    var aggregateDescriptor = yValueDefinition as IAggregateValueEncodingDefinition;
                    IDataFieldDefinition dataFieldDefinition = aggregateDescriptor._getDataFieldDefinition();
                    // A missing aggregate defaults to none; the alias text built here has to match
                    // the one _getYDimensionValues reads from each grouping's item.
                    Aggregate aggregate = aggregateDescriptor._getAggregate() ?? Aggregate.none;
                    string text = $"{AggregateDescriptorCollection.getDescriptor(aggregate).name}.{dataFieldDefinition._dataField._name}";
                    if (aggregateDescriptor._excludeNulls)
                    {
                        queryFilterOptions.push(new QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition> { dataFieldDefinition }));
                    }
                    if (aggregateDescriptor._filterDefinition != null)
                    {
                        queryFilterOptions.push(new QueryFilterOption(aggregateDescriptor._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    queryAggregateOptions.push(new QueryAggregateOption(dataFieldDefinition, aggregate, text));
                } else if (yValueDefinition is IRangeValueEncodingDefinition)
                {
                    var rangeValueDefinition = yValueDefinition as IRangeValueEncodingDefinition;
                    IDataFieldDefinition lowerDataFieldDefinition = rangeValueDefinition._lowerFieldDefinition;
                    IDataFieldDefinition upperDataFieldDefinition = rangeValueDefinition._upperFieldDefinition;
                    Aggregate? aggregate = rangeValueDefinition._getAggregate();
                    // When the range has no aggregate, the lower field is aggregated with min and
                    // the upper with max. A set aggregate applies to both fields.
                    Aggregate lowerAggregate = aggregate ?? Aggregate.min;
                    string lowerText = $"{AggregateDescriptorCollection.getDescriptor(lowerAggregate).name}.{lowerDataFieldDefinition._dataField._name}";
                    Aggregate upperAggregate = aggregate ?? Aggregate.max;
                    string upperText = $"{AggregateDescriptorCollection.getDescriptor(upperAggregate).name}.{upperDataFieldDefinition._dataField._name}";
                    if (rangeValueDefinition._excludeNulls)
                    {
                        queryFilterOptions.push(new QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition> { lowerDataFieldDefinition, upperDataFieldDefinition }));
                    }
                    if (rangeValueDefinition._filterDefinition != null)
                    {
                        queryFilterOptions.push(new QueryFilterOption(rangeValueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    queryAggregateOptions.push(new QueryAggregateOption(lowerDataFieldDefinition, lowerAggregate, lowerText));
                    queryAggregateOptions.push(new QueryAggregateOption(upperDataFieldDefinition, upperAggregate, upperText));
                }

                // Because the list is reversed, the last entry is the first category field; it is
                // aggregated with none under its own alias.
                IDataFieldDefinition lastDataFieldDefinition = dataFieldDefinitions.@get(dataFieldDefinitions.Count - 1);
                queryFilterOptions.push(this._buildQueryFilterOptions().toArray());
                queryAggregateOptions.push(this._buildTextQueryAggregateOptions().toArray());
                queryAggregateOptions.push(this._buildTooltipQueryAggregateOptions().toArray());
                queryAggregateOptions.push(new QueryAggregateOption(lastDataFieldDefinition, Aggregate.none, $"{AggregateDescriptorCollection.getDescriptor(Aggregate.none).name}.{lastDataFieldDefinition._dataField._name}"));
                queryAggregateOptions.push(this._buildLegendQueryAggregateOptions().toArray());
                QueryResult queryResult = query.filter(queryFilterOptions).groupBy(queryGroupByOptions).aggregate(queryAggregateOptions).query();
                List<IQueryGrouping> categoryModelGroupings = new List<IQueryGrouping>();

                // For mirror groups, only the branch whose key equals the group's mirror key is
                // kept. If no branch matches, the list stays empty and the group gets no points.
                if (mirrorDetailDefinition != null && group is ICartesianMirrorGroupDataModel)
                {
                    foreach (var child in queryResult.groups)
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(child.key, (group as ICartesianMirrorGroupDataModel)._mirrorDimension()._key()))
                        {
                            categoryModelGroupings = child._getChildren();
                            break;
                        }
                    }
                } else
                {
                    // Groups that are not mirror groups take all top-level groupings, including
                    // when a mirror detail exists.
                    categoryModelGroupings = queryResult.groups;
                }

                var pointsMap = new _Map<DataValueType, List<ICartesianPointDataModel>>();
                // With a detail field, each grouping at this level holds one detail value, and the
                // points come from its children.
                if (detailDefinitions.Count > 0)
                {
                    ISingleDataFieldDetailEncodingDefinition detailDefinition = detailDefinitions[0];
                    foreach (var detailGroup in categoryModelGroupings)
                    {
                        var detailValue = new _DetailValue(detailDefinition, detailGroup.key);
                        this._buildPointsByGrouping(group, detailValue, detailGroup._getChildren(), dataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                    }
                } else
                {
                    this._buildPointsByGrouping(group, null, categoryModelGroupings, dataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                }

                // The category leaves set the final order of the points. Points whose x key
                // matches no leaf are left out, and one leaf can collect several points, such as
                // one per detail value.
                _TreeNodeUtility._traverseDFS<ICategoryDataModel>(this._categoryModels, (node, index) =>
                {
                    if (node._getChildren().Count > 0)
                    {
                        //如果category model 有子 不是叶子节点 
                        return;
                    }
                    List<ICartesianPointDataModel> relevantPoints = pointsMap._get(this._generateHashKey(node._getKeys(), node.key));
                    if (relevantPoints != null)
                    {
                        foreach (var relevantPoint in relevantPoints)
                        {
                            points.push(relevantPoint);
                            group._points().push(relevantPoint);
                        }
                    }
                }, 0);
            }
            return points;
        }
        /// <summary>
        /// Groups the filtered data by the mirror detail field and returns the top-level groupings;
        /// the caller uses the first as lower and the second as upper.
        /// </summary>
        private List<IQueryGrouping> _queryMirrorDetailGrouping(IDataSource dataSource, ISingleDataFieldDetailEncodingDefinition detailDefinition)
        {
            IQuery query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, this._definition()._pluginCollection);
            List<QueryFilterOption> queryFilterOptions = new List<QueryFilterOption>();
            List<QueryGroupByOption> queryGroupByOptions = new List<QueryGroupByOption>();

            queryFilterOptions.push(this._buildQueryFilterOptions().toArray());
            queryGroupByOptions.push(new QueryGroupByOption(new _GroupingDefinition(detailDefinition._dataFieldDefinition, detailDefinition._sortDefinition, null, null), null));

            return query.filter(queryFilterOptions).groupBy(queryGroupByOptions).query().groups;
        }
        /// <summary>
        /// Reads the aggregated y values from the grouping's item using the same alias texts as the
        /// query, giving one key for an aggregate value and two (lower, upper) for a range. It maps
        /// each key to a cached dimension value or a new bare one.
        /// </summary>
        protected virtual List<IDimensionValue> _getYDimensionValues(IQueryGrouping node, IValueEncodingDefinition yValueDefinition, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedYDimensionValues)
        {
            List<DataValueType> yKeys = new List<DataValueType>();
            if (yValueDefinition is IAggregateValueEncodingDefinition)
            {
                var aggregateDescriptor = yValueDefinition as IAggregateValueEncodingDefinition;
                IDataFieldDefinition dataFieldDefinition = aggregateDescriptor._getDataFieldDefinition();
                Aggregate aggregate = aggregateDescriptor._getAggregate() ?? Aggregate.none;
                string text = $"{AggregateDescriptorCollection.getDescriptor(aggregate).name}.{dataFieldDefinition._dataField._name}";
                // The text must equal the alias used in _createPoints, or the lookup will not find
                // the aggregated value.
                yKeys.push(node.item._get(text));
            } else if (yValueDefinition is IRangeValueEncodingDefinition)
            {
                var rangeValueDefinition = yValueDefinition as IRangeValueEncodingDefinition;
                IDataFieldDefinition lowerDataFieldDefinition = rangeValueDefinition._lowerFieldDefinition;
                IDataFieldDefinition upperDataFieldDefinition = rangeValueDefinition._upperFieldDefinition;
                Aggregate? aggregate = rangeValueDefinition._getAggregate();
                string lowerText = $"{AggregateDescriptorCollection.getDescriptor(aggregate ?? Aggregate.min).name}.{lowerDataFieldDefinition._dataField._name}";
                string upperText = $"{AggregateDescriptorCollection.getDescriptor(aggregate ?? Aggregate.max).name}.{upperDataFieldDefinition._dataField._name}";
                yKeys.push(node.item._get(lowerText));
                yKeys.push(node.item._get(upperText));
            }
            List<IDimensionValue> yDimensionValues = new List<IDimensionValue>();
            foreach (var key in yKeys)
            {
                IDimensionValue dimensionValue = cachedYDimensionValues._get(key);
                // A raw value missing from the cache gets a new dimension value with no key path
                // and no aggregate values.
                if (dimensionValue == null)
                {
                    dimensionValue = new _DimensionValue(key, null, null);
                }
                yDimensionValues.push(dimensionValue);
            }
            // For linear scales, each value is replaced by every dimension value with an equal raw
            // value. A value with no match is dropped, so the list can end up shorter than the
            // keys.
            if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.linear)
            {
                List<IDimensionValue> newYDimensionValues = new List<IDimensionValue>();
                foreach (var dimensionValue in yDimensionValues)
                {
                    foreach (var dimension in yDimension._dimensionValues())
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dimensionValue.rawValue, dimension.rawValue))
                        {
                            newYDimensionValues.push(dimension);
                        }
                    }
                }
                yDimensionValues = newYDimensionValues;
            }
            return yDimensionValues;
        }
        /// <summary>
        /// Walks the query groupings and makes a point for each leaf from its x value, y values,
        /// slices and item. Points are appended to pointsMap under the x value's hash key, so
        /// several points at the same x share one list.
        /// </summary>
        protected void _buildPointsByGrouping(ICartesianGroupDataModel group, IDetailValue detailValue, List<IQueryGrouping> groupings, List<IDataFieldDefinition> categoryDataFieldDefinitions, IDimension xDimension, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedXDimensionValues, _Map<DataValueType, IDimensionValue> cachedYDimensionValues, _Map<DataValueType, List<ICartesianPointDataModel>> pointsMap)
        {
            _TreeNodeUtility._traverseDFS<IQueryGrouping>(groupings, (categoryDataModelGrouping, index) =>
            {
                // Only leaves become points; inner groupings only form the path of category keys.
                if (categoryDataModelGrouping._getChildren().Count > 0)
                {
                    return;
                }
                IDimensionValue xDimensionValue = this._computeXDimensionValue(categoryDataModelGrouping, categoryDataFieldDefinitions, xDimension, cachedXDimensionValues);
                List<IDimensionValue> yDimensionValues = this._getYDimensionValues(categoryDataModelGrouping, group._yValueDefinition(), yDimension, cachedYDimensionValues);
                ICartesianPointDataModel point = this._createPoint(group, categoryDataModelGrouping._dataSlices, xDimensionValue, yDimensionValues, detailValue, categoryDataModelGrouping.item);
                // A null from _createPoint is skipped and leaves no entry in pointsMap.
                if (point != null)
                {
                    DataValueType key = this._generateHashKey(xDimensionValue._keys, xDimensionValue.rawValue);
                    List<ICartesianPointDataModel> points = pointsMap._get(key);
                    if (points == null)
                    {
                        points = new List<ICartesianPointDataModel>();
                        pointsMap._set(key, points);
                    }
                    points.push(point);
                }
            }, 0);
        }
        /// <summary>
        /// Rebuilds the x key path by walking up from the leaf, taking at most as many keys as
        /// there are category fields, so the mirror and detail levels above are left out. With
        /// three fields and a leaf c under b under a, the keys are [a, b, c]. On a cache miss, it
        /// makes a new value with that path and no aggregate values.
        /// </summary>
        private IDimensionValue _computeXDimensionValue(IQueryGrouping queryGrouping, List<IDataFieldDefinition> categoryDataFieldDefinitions, IDimension xDimension, _Map<DataValueType, IDimensionValue> cachedDimensionValues)
        {
            List<DataValueType> keys = new List<DataValueType>();
            IQueryGrouping node = queryGrouping;
            int fieldIndex = categoryDataFieldDefinitions.Count - 1;
            while (node != null && fieldIndex >= 0)
            {
                keys.push(node.key);
                node = node._getParent();
                fieldIndex -= 1;
            }
            // Keys are collected leaf-first, so they are reversed to run from the root down,
            // matching the key paths of the category nodes.
            keys = keys.reverse();
            DataValueType key = this._generateHashKey(keys, queryGrouping.key);
            IDimensionValue dimensionValue = cachedDimensionValues._get(key);
            if (dimensionValue == null)
            {
                //没有找到 创建
                dimensionValue = new _DimensionValue(queryGrouping.key, keys, null);
            }
            return dimensionValue;
        }
        /// <summary>
        /// Callback for the category walk in _getHierarchicalDimensions. A non-leaf node adds its
        /// key, key path and aggregate values to the first hierarchical dimension whose field list
        /// equals the node's definitions. Leaves and nodes without a match add nothing.
        /// </summary>
        private void _computeHierarchicalDimensions(ICategoryDataModel node, int index)
        {
            if (node._getChildren().Count != 0)
            {
                foreach (var hierarchicalDimension in this._hierarchicalDimensions)
                {
                    List<IDataFieldDefinition> dataFieldDefinitions = hierarchicalDimension._getDefinition()._getDataFieldDefinitions().slice();
                    if (_DataFieldDefinitionEqualityComparer._dataFieldDefinitionArrayEqualityComparer._equalsWith(dataFieldDefinitions, node._definitions))
                    {
                        var dimensionValue = new _DimensionValue(node.key, node._getKeys(), node._aggregateValues);
                        hierarchicalDimension._addValue(dimensionValue);
                        return;
                    }
                }
            }
        }
    }
}
