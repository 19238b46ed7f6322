/*
 * Builds the data model for a category-based cartesian plot from a data source: a tree of category
 * models, an x (category) dimension, groups per value encoding, series per cluster or stack detail
 * value, and points. _initialize sets the order of work. The category dimension and models come
 * first, because group creation reads the category dimension and point creation walks the category
 * models. Groups are then generated, either plain or as mirrored pairs, and series are attached to
 * each group. Points are queried per group, and each point is finally attached to every series of
 * its group that has an equal detail value. Most steps build queries through the data source
 * definition: filter, group by category and detail fields, aggregate value fields, then read back
 * the nested groupings.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Plot data whose x axis is a hierarchical category encoding. The definition must also report
    /// whether mirroring is supported, and that decides between paired mirror groups and one group
    /// per value encoding.
    /// </summary>
    public class _CartesianCategoryPlotDataModel<TDefinition> : _BaseCartesianPlotData<TDefinition, ICartesianGroupData, ICartesianSeriesData, ICartesianPointData>, ICartesianCategoryPlotData where TDefinition : class, ICartesianPlotDefinition, IPlotDefinitionWithSupportMirror {
        #region constructors

        /// <summary>
        /// Only stores its inputs. The category dimension stays null and the category model list
        /// stays empty until _initialize runs _createCategoryDimension. Hierarchical dimensions are
        /// built lazily.
        /// </summary>
        public _CartesianCategoryPlotDataModel(
            TDefinition definition,
            IDataSource dataSource, 
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition
        )  : base(definition, dataSource) {
            this._categoryEncodingDefinition = categoryEncodingDefinition;
            this._categoryDimension = null;
            this._hierarchicalDimensions = null;
            this._categoryModels = new List<ICategoryDataModel>();
        }

        #endregion

        #region fields

        /// <summary>
        /// Category encoding given to the constructor; it is used for the x dimension, group
        /// creation and hierarchical dimensions. _createCategoryModels and _createPoints read the
        /// category encoding from the generic encodings definition instead.
        /// </summary>
        protected readonly ICartesianHierarchicalCategoryEncodingDefinition _categoryEncodingDefinition;

        /// <summary>
        /// Null until _createCategoryDimension runs, which must happen before groupsGenerator
        /// because every group is created with this dimension as x.
        /// </summary>
        protected IDimension _categoryDimension;

        /// <summary>
        /// Null marks the hierarchical dimensions as not yet built; _getHierarchicalDimensions
        /// fills this once and returns the cached list afterwards.
        /// </summary>
        protected List<IDimension> _hierarchicalDimensions;

        /// <summary>
        /// Root nodes of the category tree; each node holds its key, data slices and child models.
        /// _createCategoryDimension replaces it with a new list.
        /// </summary>
        protected List<ICategoryDataModel> _categoryModels;

        #endregion

        #region properties

        /// <summary>
        /// Returns the field's list itself, not a copy. A reference taken before
        /// _createCategoryDimension still points to the empty list made in the constructor.
        /// </summary>
        public List<ICategoryDataModel> categoryModels {
            get {
                return this._categoryModels;
            }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// On the first call, builds one ordinal dimension for each category data field except the
        /// first, each named after its data field. It then walks the category tree depth-first so
        /// that _addValue can fill those dimensions from non-leaf nodes. The result is cached, so a
        /// call made before the category models exist yields dimensions without values, and they
        /// are never refilled.
        /// </summary>
        public List<IDimension> _getHierarchicalDimensions() {
            if (this._hierarchicalDimensions == null) {
                var dataFieldDefinitions = this._categoryEncodingDefinition._dataFieldDefinitions;
                this._hierarchicalDimensions = new List<IDimension>();
                for (var i = 0; i < dataFieldDefinitions.Count; i++) {
                    // Index 0 is skipped, so the first category field gets no hierarchical
                    // dimension. With fields [A, B, C], dimensions are built for B and C only.
                    if (i != 0) {
                        var dataFieldDefinition = dataFieldDefinitions.get(i);
                        this._hierarchicalDimensions.push(
                            new _Dimension(
                                new _DimensionDefinition(
                                    this._categoryEncodingDefinition,
                                    new List<IDataFieldDefinition> { dataFieldDefinition },
                                    ValueScaleType.Ordinal,
                                    this._definition._getName()
                                ),
                                dataFieldDefinition._getDataField()._getName()
                            )
                        );
                    }
                }
                // Must run after the list above is filled, because _addValue searches
                // _hierarchicalDimensions for the dimension that matches each node.
                _TreeNodeUtility._traverseDFS<ICategoryDataModel>(
                    this._categoryModels,
                    this._addValue,
                    0
                );
            }
            return this._hierarchicalDimensions;
        }

        /// <summary>
        /// Returns null whenever the plot definition does not support mirroring, even if a mirror
        /// detail encoding is configured. groupsGenerator and _createPoints both treat null as no
        /// mirroring.
        /// </summary>
        protected ISingleFieldDetailEncodingDefinition _getMirrorDetailEncodingDefinition() {
            if(!this._definition._supportMirror()) {
                return null;
            }
            return this._getGenericEncodingsDefinition()._getMirrorDetailEncodingDefinition();
        }

        /// <summary>
        /// Chooses mirrored group pairs when a mirror detail encoding applies, and one group per
        /// value encoding otherwise. Both paths reuse the category dimension already created as the
        /// x dimension.
        /// </summary>
        private List<ICartesianGroupData> groupsGenerator(IDataSource dataSource) {
            var valueEncodingDefinitions = this._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
            var mirrorDetailEncodingDefinition = this._getMirrorDetailEncodingDefinition();

            if (mirrorDetailEncodingDefinition != null) {
                return this.mirrorGroupGenerator(
                    dataSource,
                    mirrorDetailEncodingDefinition,
                    valueEncodingDefinitions,
                    this._categoryEncodingDefinition,
                    this._categoryDimension
                );
            } else {
                return this.seriesGroupGenerator(
                    dataSource,
                    valueEncodingDefinitions,
                    this._categoryEncodingDefinition,
                    this._categoryDimension
                );
            }
        }

        /// <summary>
        /// Creates one group per value encoding (column). All groups share the x dimension and
        /// slices of the whole data source, and each gets its own y dimension built from its column
        /// over that same source.
        /// </summary>
        private List<ICartesianGroupData> seriesGroupGenerator(
            IDataSource dataSource,
            IReadOnlyList<IValueEncodingDefinition> columns,
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition,
            IDimension xDimension
        ) {
            var groupDataList = new List<ICartesianGroupData> { };

            foreach(var column in columns) {
                var yDimension = this._createYDimension(column, dataSource);

                groupDataList.push(
                    this._createGroupData(
                        xDimension,
                        yDimension,
                        categoryEncodingDefinition,
                        column,
                        dataSource._buildDataSlices()
                    )
                );
            }

            return groupDataList;
        }

        /// <summary>
        /// Splits the rows by the first two values of the mirror detail field. For each value
        /// encoding it creates two groups, one per detail value, that reference each other. Any
        /// detail value after the second is not used. The output order is column by column: [c1
        /// first, c1 second, c2 first, c2 second, ...].
        /// </summary>
        private List<ICartesianGroupData> mirrorGroupGenerator(
            IDataSource dataSource,
            ISingleFieldDetailEncodingDefinition detailEncodingDefinition,
            IReadOnlyList<IValueEncodingDefinition> columns,
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition,
            IDimension xDimension
        ) {
            var detailValues = this.queryDetailValues(dataSource, detailEncodingDefinition);

            var groupDataList = new List<ICartesianGroupData> { };

            // When the query returns fewer than two detail values, the missing side gets a detail
            // value whose key is null.
            var detailValue1 = new _DetailValue(detailEncodingDefinition, detailValues.Count > 0 ? detailValues.get(0).key : null);
            var detailValue2 = new _DetailValue(detailEncodingDefinition, detailValues.Count > 1 ? detailValues.get(1).key : null);
            
            foreach(var column in columns) {
                // Without a matching detail value, that side's slices are built with both
                // arguments set to 0 rather than taken from a query grouping.
                var i = 0;

                var mirrorGroup1 = createMirrorGroupData(
                    detailValues.Count > 0 ? detailValues.get(0)._dataSlices : dataSource._buildDataSlices(i, i),
                    detailValue1,
                    categoryEncodingDefinition,
                    column,
                    xDimension,
                    false
                );

                // Only this second group of each pair is created with isMirror true.
                var mirrorGroup2 = createMirrorGroupData(
                    detailValues.Count > 1 ? detailValues.get(1)._dataSlices : dataSource._buildDataSlices(i, i),
                    detailValue2,
                    categoryEncodingDefinition,
                    column,
                    xDimension,
                    true
                );

                // The links are set in both directions only after both groups exist, since each
                // group needs the other's reference.
                mirrorGroup1._mirrorGroup = mirrorGroup2;
                mirrorGroup2._mirrorGroup = mirrorGroup1;

                groupDataList.push(
                    mirrorGroup1,
                    mirrorGroup2
                );
            }
            return groupDataList;
        }

        /// <summary>
        /// Creates one half of a mirror pair from that half's rows alone. The y dimension is built
        /// from a data source restricted to those slices, so its values reflect only this half. The
        /// slices handed to the group come from that restricted source, or are null if the source
        /// is null.
        /// </summary>
        private ICartesianMirrorGroupData createMirrorGroupData(
            IDataSlices dataSlices,
            IDetailValue detailValue,
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition,
            IValueEncodingDefinition columnIndex,
            IDimension xDimension,
            bool isMirror
        ) {
            var group = _dataSource._getDataSourceDefinition()._buildDataSourceWithSlices(dataSlices);
            var yDimension = this._createYDimension(columnIndex, group);

            return new _CartesianMirrorGroupDataModel<_CartesianCategoryPlotDataModel<TDefinition>>(
                this,
                xDimension,
                yDimension,
                categoryEncodingDefinition,
                columnIndex,
                group?._buildDataSlices(),
                detailValue,
                isMirror
            );
        }

        /// <summary>
        /// The order matters. groupsGenerator reads _categoryDimension, _createPoints walks
        /// _categoryModels, and points are assembled only after every group has its series.
        /// </summary>
        public override void _initialize() {
            this._createCategoryDimension();
            var groups = this.groupsGenerator(this._dataSource);
            this._createGroupSeriesList(groups);
            this.___groups = groups;
            this.___seriesList = new List<ICartesianSeriesData>();
            // Points of all groups go into one list. Assembly below matches points to series by
            // group reference, so each group receives only its own points.
            this.___points = this._createPoints(groups);

            foreach (var group in groups) {
                this._createAndAssemblePointsFromSeriesList(this.___points, group._getCartesianSeriesListData());
                // Nulls are excluded after the points are attached. Only the filtered series list
                // is added to ___seriesList; the unfiltered list stays on the group.
                this._excludeNullsFilterSeriesList(group._getCartesianSeriesListData());
                this.___seriesList.push(group._getCartesianFilteredSeriesListData().toArray());
            }
        }

        /// <summary>
        /// Supplies the data source used for both the category dimension and the category models.
        /// </summary>
        protected IDataSource _getCategoryModelsDataSource() {
            return this._dataSource;
        }

        /// <summary>
        /// Builds the x dimension and the category tree, then reconciles the two. Existing x values
        /// are indexed by a hash of their keys and raw value, so category values can be checked for
        /// presence.
        /// </summary>
        protected void _createCategoryDimension() {
            var dataSource = this._getCategoryModelsDataSource();
            this._categoryDimension = this._createXDimension(this._categoryEncodingDefinition, dataSource);
            this._categoryModels = this._createCategoryModels(dataSource);

            var values = this._categoryDimension._dimensionValues();
            var map = new _Map<DataValueType, IDimensionValue>();
            foreach (var dimensionValue in values) {
                map._set(this._generateHashKey(dimensionValue._keys, dimensionValue.rawValue), dimensionValue);
            }
            // On an ordinal x scale, category values missing from the dimension are appended and
            // updated with the count after the add. For example, with 2 values present, a new
            // value is appended and updated with 3. Other scales leave the dimension untouched and
            // instead sort the root category models by key; child order is not changed.
            if(this._categoryDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal) {
                foreach (var dimensionValue in _buildDimensionValues(this._categoryModels)) {
                    if(!map._has(this._generateHashKey(dimensionValue._keys, dimensionValue.rawValue))) {
                        this._categoryDimension._addValue(dimensionValue);
                        dimensionValue._updatevalue(this._categoryDimension._dimensionValues().Count);
                    }
                }
            }
            else {
                this._categoryModels.sort((a, b) => _DataValueTypeUtility._compare(a.key, b.key));
            }
        }

        /// <summary>
        /// Queries the data source for the category hierarchy. Category fields are grouped in the
        /// reverse of their declared order, and every level gets the encoding's sort, date mode and
        /// optional null-excluding filter. The data slice sort applies to the first declared field.
        /// Returns the root models, each holding its children.
        /// </summary>
        protected List<ICategoryDataModel> _createCategoryModels(IDataSource dataSource) {
            var categoryEncodingDefinition = this._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            var categoryDataFieldDefinitions = categoryEncodingDefinition._dataFieldDefinitions.slice();
            var orderByOptions = new List<IQueryOrderByOption> { };

            if(categoryEncodingDefinition._dataSliceSortDefinition != null) {
                orderByOptions.push(
                    _buildQueryOrderByOption(
                        categoryEncodingDefinition._dataSliceSortDefinition,
                        categoryDataFieldDefinitions.get(0)
                    )
                );
            }
            var queryFilters = new List<IQueryFilterOption> { };
            // The category filter definition is applied with an empty field list.
            if(categoryEncodingDefinition._filterDefinition != null) {
                queryFilters.push(
                    new _QueryFilterOption(categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition> { })
                );
            }

            // When excludeNulls is set, the null filter is attached to each grouping level rather
            // than to the query's filter list.
            var filter = categoryEncodingDefinition._excludeNulls ? _FilterDefinition._categoryFilter : null;

            var groupByOptions = new List<IQueryGroupByOption> { };
            foreach (var dataFieldDefinition in TypeScript.ArrayExtension.reverse(categoryDataFieldDefinitions)) {
                groupByOptions.push(
                    new _QueryGroupByOption(
                        new _DataFieldQueryGroupingDefinition(
                            dataFieldDefinition, categoryEncodingDefinition._sortDefinition, filter, categoryEncodingDefinition._dateMode
                        ),
                        null
                    )
                );
            }
            var aggregateOptions = new List<IQueryAggregateOption> { };

            // Base filters and dimension-text aggregates are appended after the encoding's own
            // options.
            queryFilters.push(this._buildQueryFilterOptions().toArray());
            aggregateOptions.push(this._buildDimensionTextQueryAggregateOptions().toArray());

            var categoryModels = new List<ICategoryDataModel> { };

            // A null data source yields an empty model list. The options above are still built.
            if(dataSource == null) {
                return categoryModels;
            }

            var query = dataSource._getDataSourceDefinition()._buildQuery(dataSource);
            // The query is composed as filter, aggregate, order, group, then run. result.groups
            // holds the top-level groupings, with nested children.
            var result = query.filter(queryFilters).aggregate(aggregateOptions).orderBy(orderByOptions).groupBy(groupByOptions).query();

            _TreeNodeUtility._traverseGrouping<ICategoryDataModel, IQueryGrouping>(
                result.groups,
                null,
                0,
                (ICategoryDataModel parent, IQueryGrouping node, int index) => {
                    // Each grouping becomes a model that carries its key, slices, grouping
                    // definitions and aggregated item. Top-level groupings (null parent) go into
                    // the returned list and nested ones into their parent's children. The model is
                    // returned so it can serve as parent for deeper groupings.
                    var categoryData = new _CategoryDataModel(
                        node.key,
                        node._dataSlices,
                        parent,
                        node.definitions,
                        node.item
                    );
                    if(parent != null) {
                        parent._getChildren().push(categoryData);
                    }
                    else {
                        categoryModels.push(categoryData);
                    }
                    return categoryData;
                }
            );

            return categoryModels;
        }

        /// <summary>
        /// Adds series to each group. Without a cluster or stack detail encoding, each group gets
        /// one series over its own slices with no detail value. With one, the filtered data is
        /// grouped by the detail field, and each detail grouping yields one series in every group,
        /// using that grouping's slices. A null result from _createSeries adds nothing.
        /// </summary>
        protected void _createGroupSeriesList(List<ICartesianGroupData> groups) {
            var detailEncodingDefinition = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();

            if(detailEncodingDefinition == null) {
                foreach(var group in groups) {
                    var series = this._createSeries(group, null, group._dataSlices);
                    if(series != null) {
                        group._getCartesianSeriesListData().push(series);
                    }
                }
                return;
            }

            var query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);

            var groupByOptions = new List<IQueryGroupByOption> {
                new _QueryGroupByOption(
                    new _DataFieldQueryGroupingDefinition(
                        detailEncodingDefinition._dataFieldDefinition,
                        detailEncodingDefinition._sortDefinition
                    ),
                    null
                )
            };
            // Only the base filters apply here; category filters and null exclusion are not part
            // of this detail query.
            var filterOptions = new List<IQueryFilterOption>();
            filterOptions.push(
                this._buildQueryFilterOptions().toArray()
            );

            _TreeNodeUtility._traverseDFS(
                query.filter(filterOptions).groupBy(groupByOptions).query().groups,
                (node, index) => {
                    foreach(var group in groups) {
                        var series = this._createSeries(group, new _DetailValue(detailEncodingDefinition, node.key), node._dataSlices);
                        if(series != null) {
                            group._getCartesianSeriesListData().push(series);
                        }
                    }
                },
                0
            );
        }

        /// <summary>
        /// Attaches each point to every series in the list that shares its group instance and has
        /// an equal detail value. Two null detail values also match, but a null paired with a
        /// non-null never does. The cost is points times series.
        /// </summary>
        private void _createAndAssemblePointsFromSeriesList(List<ICartesianPointData> points, List<ICartesianSeriesData> seriesList) {
            foreach(var point in points) {
                foreach(var series in seriesList) {
                    if (ReferenceEquals(point._getCartesianGroupData(), series._getCartesianGroupData()) &&
                        (
                            (point._detailValue() != null && series._detailValue() != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(point._detailValue(), series._detailValue())) ||
                            (point._detailValue() == null && series._detailValue() == null)
                        )
                    ) {
                        series._getCartesianPointsData().push(point);
                    }
                }
            }
        }

        /// <summary>
        /// Queries points one group at a time. Each query has group-by levels in this order: mirror
        /// detail field, cluster or stack detail field, then the category fields reversed. It
        /// aggregates the y value. Leaf groupings become points, which are emitted in the
        /// depth-first order of the leaf category models. A point whose x key matches no leaf
        /// category model is not returned.
        /// </summary>
        protected virtual List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups) {
            var categoryEncodingDefinition = this._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            // Reversed so the group-by levels match the order used in _createCategoryModels.
            var categoryDataFieldDefinitions =
                TypeScript.ArrayExtension.reverse(
                    categoryEncodingDefinition._dataFieldDefinitions.slice()
                );
            var mirrorDetailEncodingDefinition = this._getMirrorDetailEncodingDefinition();
            var detailEncodingDefinition = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();

            var points = new List<ICartesianPointData> { };

            foreach(var group in groups) {
                var xDimension = group._x();
                var yDimension = group._y();
                // Caches are filled only for ordinal scales; on other scales lookups miss and new
                // dimension values are created. X values are keyed by a hash of keys and raw
                // value, y values by raw value alone.
                var cachedXDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if (xDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal) {
                    foreach(var xDimensionValue in xDimension._dimensionValues()) {
                        var key = this._generateHashKey(xDimensionValue._keys, xDimensionValue.rawValue);
                        cachedXDimensionValues._set(key, xDimensionValue);
                    }
                }
                var cachedYDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal) {
                    foreach(var yDimensionValue in yDimension._dimensionValues()) {
                        var key = yDimensionValue.rawValue;
                        cachedYDimensionValues._set(key, yDimensionValue);
                    }
                }

                var filters = new List<IQueryFilterOption> { };
                var groupByOptions = new List<IQueryGroupByOption> { };
                var aggregateOptions = new List<IQueryAggregateOption> { };
                var query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);

                // The mirror detail level comes first, so its groupings form the top level that
                // the mirror lookup below searches.
                if(mirrorDetailEncodingDefinition != null) {
                    groupByOptions.push(
                        new _QueryGroupByOption(
                            new _DataFieldQueryGroupingDefinition(
                                mirrorDetailEncodingDefinition._dataFieldDefinition,
                                mirrorDetailEncodingDefinition._sortDefinition
                            ),
                            null
                        )
                    );
                }

                // The cluster or stack detail level sits under the mirror level and above the
                // category levels, which is where the detail branch below reads it.
                if(detailEncodingDefinition != null) {
                    groupByOptions.push(
                        new _QueryGroupByOption(
                            new _DataFieldQueryGroupingDefinition(
                                detailEncodingDefinition._dataFieldDefinition,
                                detailEncodingDefinition._sortDefinition
                            ),
                            null
                        )
                    );
                }

                // Here the null-excluding category filter covers all category fields in the query
                // filter list, whereas _createCategoryModels puts it on the grouping levels.
                if(categoryEncodingDefinition._excludeNulls) {
                    filters.push(
                        new _QueryFilterOption(_FilterDefinition._categoryFilter, categoryDataFieldDefinitions)
                    );
                }
                if(categoryEncodingDefinition._filterDefinition != null) {
                    filters.push(
                        new _QueryFilterOption(categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition> { })
                    );
                }
                // Category levels come last, with the first declared field innermost. No grouping
                // filter is passed here.
                foreach(var dataFieldDefinition in categoryDataFieldDefinitions) {
                    groupByOptions.push(
                        new _QueryGroupByOption(
                            new _DataFieldQueryGroupingDefinition(
                                dataFieldDefinition, categoryEncodingDefinition._sortDefinition, null, categoryEncodingDefinition._dateMode
                            ),
                            null
                        )
                    );
                }
                // The value encoding decides the aggregates. A single value uses its aggregate, or
                // None if unset. A range aggregates lower with Min and upper with Max when unset;
                // a set aggregate applies to both bounds.
                var valueEncodingDefinition = group._yValueDefinition();
                if(valueEncodingDefinition is IAggregateValueEncodingDefinition) {
                    var aggregateValueEncodingDefinition = valueEncodingDefinition as IAggregateValueEncodingDefinition;
                    var valueFieldDefinition = aggregateValueEncodingDefinition._fieldDefinition;

                    if(aggregateValueEncodingDefinition._excludeNulls) {
                        filters.push(
                            new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition> { valueFieldDefinition })
                        );
                    }
                    if(aggregateValueEncodingDefinition._filterDefinition != null) {
                        filters.push(
                            new _QueryFilterOption(aggregateValueEncodingDefinition._filterDefinition, new List<IDataFieldDefinition> { })
                        );
                    }
                    aggregateOptions.push(
                        _buildQueryAggregateOption(valueFieldDefinition, aggregateValueEncodingDefinition._aggregate._toNonNullEnum(Aggregate.None))
                    );

                } else if (valueEncodingDefinition is IRangeValueEncodingDefinition) {
                    var rangeValueEncodingDefinition = valueEncodingDefinition as IRangeValueEncodingDefinition;
                    var lowerFieldDefinition = rangeValueEncodingDefinition._lowerFieldDefinition;
                    var upperFieldDefinition = rangeValueEncodingDefinition._upperFieldDefinition;

                    if(rangeValueEncodingDefinition._excludeNulls) {
                        filters.push(
                            new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>{ lowerFieldDefinition, upperFieldDefinition })
                        );
                    }
                    if(rangeValueEncodingDefinition._filterDefinition != null) {
                        filters.push(
                            new _QueryFilterOption(rangeValueEncodingDefinition._filterDefinition, new List<IDataFieldDefinition> { })
                        );
                    }
                    aggregateOptions.push(
                        _buildQueryAggregateOption(
                            lowerFieldDefinition, 
                            rangeValueEncodingDefinition._aggregate._toNonNullEnum(Aggregate.Min)
                        ),
                        _buildQueryAggregateOption(
                            upperFieldDefinition,
                            rangeValueEncodingDefinition._aggregate._toNonNullEnum(Aggregate.Max)
                        )
                    );
                }

                // The last entry of the reversed list is the first declared category field. It is
                // also requested unaggregated (Aggregate.None).
                var yFieldDefinition = categoryDataFieldDefinitions.get(categoryDataFieldDefinitions.Count - 1);
                aggregateOptions.push(
                    _buildQueryAggregateOption(
                        yFieldDefinition, 
                        Aggregate.None
                    )
                );

                // Shared filters plus tooltip, data label, legend and extend aggregates are added
                // to every point query, so points carry those values in node.item.
                filters.push( this._buildQueryFilterOptions().toArray());
                aggregateOptions.push( this._buildTooltipQueryAggregateOptions().toArray());
                aggregateOptions.push(this._buildDataLabelQueryAggregateOptions().toArray());
                aggregateOptions.push(this._buildLegendQueryAggregateOptions().toArray());
                aggregateOptions.push(this._buildExtendQueryAggregateOptions().toArray());

                IQueryResult result = query.filter(filters).groupBy(groupByOptions).aggregate(aggregateOptions).query();

                // For a mirror group, only the children of the top-level grouping whose key equals
                // the group's mirror key are used. If none matches, the list stays empty and the
                // group gets no points. Without mirroring, or for non-mirror groups, all top-level
                // groupings are used.
                List<IQueryGrouping> childGroups = new List<IQueryGrouping>();
                if (mirrorDetailEncodingDefinition != null && group is ICartesianMirrorGroupData) {
                    foreach(var grouping in result.groups) {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(grouping.key, (group as ICartesianMirrorGroupData)._mirrorDimension()._key())) {
                            childGroups = grouping._getChildren();
                            break;
                        }
                    }
                } else {
                    childGroups = result.groups;
                }

                // With a detail encoding, the next level holds detail values, and each one's
                // children are category groupings. All detail values write into the same map, so
                // one x key can collect points from several detail values.
                var pointDataMap = new _Map<DataValueType, List<ICartesianPointData>>();
                if (detailEncodingDefinition != null) {
                    foreach (var childGroup in childGroups) {
                        var detailValue = new _DetailValue(detailEncodingDefinition, childGroup.key);
                        this._buildPointsByGrouping(
                            group, 
                            detailValue, 
                            childGroup._getChildren(),
                            categoryDataFieldDefinitions,
                            xDimension, yDimension,
                            cachedXDimensionValues,
                            cachedYDimensionValues,
                            pointDataMap
                        );
                    }
                } else {
                    this._buildPointsByGrouping(
                        group, 
                        null, 
                        childGroups,
                        categoryDataFieldDefinitions,
                        xDimension, yDimension,
                        cachedXDimensionValues,
                        cachedYDimensionValues,
                        pointDataMap
                    );
                }

                // Walking the leaf category models depth-first sets the point order to category
                // order. For a non-ordinal x, that includes the key-sorted root order from
                // _createCategoryDimension.
                _TreeNodeUtility._traverseDFS(
                    this._categoryModels,
                    (dataModel, index) => {
                        if(dataModel._getChildren().Count > 0) {
                            return;
                        }
                        // Leaf model keys are hashed the same way as x value keys in
                        // _buildPointsByGrouping, which is how each category finds its points.
                        var pointList = pointDataMap._get(_generateHashKey(dataModel._getKeys(), dataModel.key));
                        if(pointList != null) {
                            foreach (var point in pointList) {
                                points.push(point);
                                group._getCartesianPointsData().push(point);
                            }
                        }
                    },
                    0
                );
            }

            return points;
        }

        /// <summary>
        /// Rebuilds the category path of a leaf grouping. It walks up at most as many levels as
        /// there are category fields, leaving out detail levels above, then reverses the path to
        /// root-first order. Example with two category fields and leaf P under F under detail
        /// grouping D: it collects [P, F], stops before D, reverses to [F, P] and looks up with key
        /// P. A cache miss creates a new value with no aggregate values.
        /// </summary>
        protected IDimensionValue _getXDimensionValue(
            IQueryGrouping node,
            List<IDataFieldDefinition> categoryDataFieldDefinitions,
            IDimension xDimension,
            _Map<DataValueType, IDimensionValue> cachedXDimensionValues
        ) {
            var length = categoryDataFieldDefinitions.Count - 1;
            var curNode = node;
            var keys = new List<DataValueType> { };
            while(curNode != null && length >= 0) {
                keys.push(curNode.key);
                curNode = curNode._getParent();
                length = length - 1;
            }
            keys = keys.reverse();
            DataValueType key = node.key;
            IDimensionValue xDimensionValue = cachedXDimensionValues._get(this._generateHashKey(keys, key));
            if (xDimensionValue == null) {
                xDimensionValue = new _DimensionValue(key, keys, null);
            }
            return xDimensionValue;
        }

        /// <summary>
        /// Turns each leaf grouping into at most one point and files it in pointsMap under the hash
        /// of its x keys and raw value. Non-leaf nodes are skipped. No point is created when the y
        /// value, or either range bound, cannot be matched on an ordinal y scale.
        /// </summary>
        protected virtual void _buildPointsByGrouping(
            ICartesianGroupData group,
            IDetailValue detailValue,
            List<IQueryGrouping> groupings,
            List<IDataFieldDefinition> categoryDataFieldDefinitions,
            IDimension xDimension,
            IDimension yDimension,
            _Map<DataValueType, IDimensionValue> cachedXDimensionValues,
            _Map<DataValueType, IDimensionValue> cachedYDimensionValues,
            _Map<DataValueType, List<ICartesianPointData>> pointsMap
        ) {
            _TreeNodeUtility._traverseDFS(groupings, (node, index) => {
                if(node._getChildren().Count > 0) {
                    return;
                }
                var xDimensionValue = this._getXDimensionValue(node, categoryDataFieldDefinitions, xDimension, cachedXDimensionValues);
                var valueEncodingDefinition = group._yValueDefinition();
                ICartesianPointData point = null;
                if(valueEncodingDefinition is IAggregateValueEncodingDefinition) {
                    var aggregateValueEncodingDefinition = valueEncodingDefinition as IAggregateValueEncodingDefinition;
                    var valueFieldDefinition = aggregateValueEncodingDefinition._fieldDefinition;
                    // Reads the aggregated value from the grouping's item, keyed by the field and
                    // the same aggregate used in the query, with None as the default.
                    var key =
                        node.item._get(
                            _QueryUtility._buildAggregateFieldKey(
                                valueFieldDefinition._getDataField(),
                                aggregateValueEncodingDefinition._aggregate._toNonNullEnum(Aggregate.None)
                            )
                        );
                    var yDimensionValue = cachedYDimensionValues._get(key);
                    if(yDimensionValue == null) {
                        yDimensionValue = new _DimensionValue(key, null, null);
                    }
                    // On an ordinal y scale, the value must equal an existing dimension value,
                    // found by a linear scan. This replaces the earlier lookup, and no match
                    // leaves the value null, so no point is made.
                    if(yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal) {
                        yDimensionValue = null;
                        foreach (var value in yDimension._dimensionValues()) {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(key, value.rawValue)) {
                                yDimensionValue = value;
                                break;
                            }
                        }
                    }
                    if(yDimensionValue != null) {
                        point = new _CartesianCategoryAggregateValuePointDataModel<ICartesianGroupData>(
                            group,
                            node._dataSlices,
                            xDimensionValue,
                            yDimensionValue,
                            detailValue,
                            this._getExtendValues( node.item ),
                            node.item
                        );
                    }
                } else if (valueEncodingDefinition is IRangeValueEncodingDefinition) {
                    var rangeValueEncodingDefinition = valueEncodingDefinition as IRangeValueEncodingDefinition;
                    var lowerFieldDefinition = rangeValueEncodingDefinition._lowerFieldDefinition;
                    var upperFieldDefinition = rangeValueEncodingDefinition._upperFieldDefinition;
                    
                    // The lower and upper bounds are read with Min and Max defaults, matching the
                    // aggregates requested in _createPoints.
                    var lowerKey =
                        node.item._get(
                            _QueryUtility._buildAggregateFieldKey(
                                lowerFieldDefinition._getDataField(),
                                rangeValueEncodingDefinition._aggregate._toNonNullEnum(Aggregate.Min)
                            )
                        );
                    var lowerYDimensionValue = cachedYDimensionValues._get(lowerKey);
                    if(lowerYDimensionValue == null) {
                        lowerYDimensionValue = new _DimensionValue(lowerKey, null, null);
                    }
                    var upperKey =
                        node.item._get(
                            _QueryUtility._buildAggregateFieldKey(
                                upperFieldDefinition._getDataField(),
                                rangeValueEncodingDefinition._aggregate._toNonNullEnum(Aggregate.Max)
                            )
                        );
                    var upperYDimensionValue = cachedYDimensionValues._get(upperKey);
                    if (upperYDimensionValue == null) {
                        upperYDimensionValue = new _DimensionValue(upperKey, null, null);
                    }
                    if(yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal) {
                        lowerYDimensionValue = null;
                        foreach(var value in yDimension._dimensionValues()) {
                            if(_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(lowerKey, value.rawValue)) { 
                                lowerYDimensionValue = value;
                                break;
                            }
                        }
                        upperYDimensionValue = null;
                        foreach (var value in yDimension._dimensionValues()) {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(upperKey, value.rawValue)) {
                                upperYDimensionValue = value;
                                break;
                            }
                        }
                    }
                    // A range point is created only when both bounds are resolved.
                    if(lowerYDimensionValue != null) {
                        if(upperYDimensionValue != null) {
                            point = new _CartesianCategoryRangeValuePointDataModel<ICartesianGroupData>(
                                group,
                                node._dataSlices,
                                xDimensionValue,
                                lowerYDimensionValue,
                                upperYDimensionValue,
                                detailValue,
                                this._getExtendValues( node.item ),
                                node.item
                            );
                        }
                    }
                }

                if(point == null) {
                    return;
                }

                // Points that share an x key are appended to one list in traversal order;
                // _createPoints later emits them per leaf category.
                var seriesKey = this._generateHashKey(xDimensionValue._keys, xDimensionValue.rawValue);
                var pointList = pointsMap._get(seriesKey);
                if(pointList == null) {
                    pointList = new List<ICartesianPointData> { };
                    pointsMap._set(seriesKey, pointList);
                }
                pointList.push(point);
            }, 0);
        }

        /// <summary>
        /// Groups the base-filtered data by the detail field, using its sort. Each returned
        /// top-level grouping carries one detail value as key and its rows as slices;
        /// mirrorGroupGenerator uses the first two.
        /// </summary>
        private List<IQueryGrouping> queryDetailValues(IDataSource dataSource, ISingleFieldDetailEncodingDefinition encodingDefinition) {
            var query = dataSource._getDataSourceDefinition()._buildQuery(dataSource);
            var groupByOptions = new List<IQueryGroupByOption> {};
            groupByOptions.push(
                new _QueryGroupByOption(
                    new _DataFieldQueryGroupingDefinition(
                        encodingDefinition._dataFieldDefinition,
                        encodingDefinition._sortDefinition
                    ),
                    null
                )
            );
            var filterOptions = new List<IQueryFilterOption> { };
            filterOptions.push(
                this._buildQueryFilterOptions().toArray()
            );
            return query.filter(filterOptions).groupBy(groupByOptions).query().groups;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Called for each category model during the traversal in _getHierarchicalDimensions. Leaf
        /// models are skipped. A non-leaf model adds a value built from its key, its key path and
        /// its aggregate values to the first hierarchical dimension whose data field definitions
        /// equal the model's grouping definitions. A model that matches no dimension adds nothing.
        /// </summary>
        private void _addValue(ICategoryDataModel categoryModel, int index) {
            if(categoryModel._getChildren().Count != 0) {
                foreach (var hierarchicalDimension in this._hierarchicalDimensions) {
                    if (_DataFieldDefinitionEqualityComparer._dataFieldDefinitionArrayEqualityComparer._equalsWith(
                        hierarchicalDimension._getDefinition()._getDataFieldDefinitions().slice(),
                        categoryModel._definitions
                    )) {
                        var value = new _DimensionValue(categoryModel.key, categoryModel._getKeys(), categoryModel._aggregateValues);
                        hierarchicalDimension._addValue(value);
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
