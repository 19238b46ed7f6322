/*
 * Builds the data model for a Cartesian plot whose points all share one x position, with y values
 * taken from one or more value encodings. `_initialize` first makes one group per y encoding. It
 * then gives each group its series: one per detail key when a cluster or stack detail encoding
 * exists, otherwise one. Next it queries the data source per group to build points, and each point
 * is pushed into its series, its group and a flat list. Series must exist before points are built,
 * because `_createPoints` routes points through each group's series list. Last, each group's
 * series list is null-filtered and flattened into `___seriesList`.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Plot data model that yields groups, series and points for a single-value Cartesian
	/// definition; all work happens in `_initialize` rather than in the constructor.
	/// </summary>
	public class _CartesianSingleValuePlotDataModel<TDefinition> : _BaseCartesianPlotData<TDefinition, ICartesianGroupData, ICartesianSeriesData, ICartesianPointData>
		where TDefinition : class, ICartesianPlotDefinition
	{
		public _CartesianSingleValuePlotDataModel(TDefinition definition, IDataSource dataSource) : base(definition, dataSource)
		{
		}
		/// <summary>
		/// Returns one group per y value encoding, in the order the encodings are listed. For
		/// example, two y encodings give two groups that share one x dimension. Each group gets the
		/// data slices from `_buildDataSlices(null, null)`. An empty encoding list yields an empty
		/// list, so no series or points follow.
		/// </summary>
		protected System.Collections.Generic.List<ICartesianGroupData> _createGroups()
		{
			System.Collections.Generic.List<ICartesianGroupData> groups = new System.Collections.Generic.List<ICartesianGroupData>();
			System.Collections.Generic.IReadOnlyList<IValueEncodingDefinition> yEncodings = this._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
			// The x dimension is built once, with no encoding, outside the loop, so every group
			// holds the same x dimension object.
			IDimension x = this._createXDimension(null, this._dataSource);
			foreach (IValueEncodingDefinition yEncoding in yEncodings)
			{
				IDimension y = this._createYDimension(yEncoding, this._dataSource);
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groups, this._createGroupData(x, y, null, yEncoding, this._dataSource._buildDataSlices(null, null)));
			}
			return groups;
		}
		/// <summary>
		/// Runs the build in a fixed order: groups, then series per group, then points. Points are
		/// looked up against the series, so swapping the middle two steps would leave series with
		/// no points.
		/// </summary>
		public override void _initialize()
		{
			System.Collections.Generic.List<ICartesianGroupData> groups = this._createGroups();
			this._createGroupSeriesList(groups);
			// The groups are stored before points are built; `_createPoints` still takes the local
			// list as its input.
			this.___groups = groups;
			this.___points = this._createPoints(groups);
			// `___seriesList` is replaced with a new list on each call, so repeated initialization
			// does not accumulate series from earlier runs.
			this.___seriesList = new System.Collections.Generic.List<ICartesianSeriesData>();
			foreach (ICartesianGroupData group in groups)
			{
				// The null filter is applied to each group's series list first, and only the
				// filtered list for that group is copied into the combined list.
				this._excludeNullsFilterSeriesList(group._getCartesianSeriesListData());
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(this.___seriesList, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(group._getCartesianFilteredSeriesListData()));
			}
		}
		/// <summary>
		/// Appends series to each group's series list. With a detail encoding, the data source is
		/// grouped by the detail field and every group gets one series per grouping key. Without
		/// one, each group gets a single series over its own slices. A null from `_createSeries` is
		/// never added.
		/// </summary>
		protected void _createGroupSeriesList(System.Collections.Generic.List<ICartesianGroupData> groups)
		{
			ISingleFieldDetailEncodingDefinition detailEncoding = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
			if (detailEncoding != null)
			{
				// A fresh query is built from the data source definition. It carries the same
				// filter options that `_createPoints` later applies.
				IQuery query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);
				System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryFilterOption> filters = new System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryFilterOption>();
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(filters, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(this._buildQueryFilterOptions()));
				// The callback runs for every grouping node the depth-first traversal visits,
				// starting at depth 0. Each visit adds one series to every group, carrying that
				// grouping's key and data slices. With keys A and B and two groups, each group
				// ends with two series.
				_TreeNodeUtility._traverseDFS<IQueryGrouping>(query.filter(filters).groupBy(new System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryGroupByOption>() { new GrapeCity.DataVisualization.Options._QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncoding._dataFieldDefinition, detailEncoding._sortDefinition, null, null), null) }).query().groups, (grouping, depth) =>
				{
					foreach (ICartesianGroupData group in groups)
					{
						ICartesianSeriesData series = this._createSeries(group, new _DetailValue(detailEncoding, grouping.key), grouping._dataSlices);
						// A series is added only when `_createSeries` returns one; null results
						// are dropped, so a group's series list can be shorter than the number of
						// keys.
						if (series != null)
						{
							GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(group._getCartesianSeriesListData(), series);
						}
					}
				}, 0);
			}
			else
			{
				foreach (ICartesianGroupData group in groups)
				{
					// Without a detail encoding, the single series has no detail value and covers
					// all of the group's data slices.
					ICartesianSeriesData series = this._createSeries(group, null, group._dataSlices);
					if (series != null)
					{
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(group._getCartesianSeriesListData(), series);
					}
				}
			}
		}
		/// <summary>
		/// For each group, runs one query shaped by the group's y encoding and turns every result
		/// row or grouping into a point. Each point is pushed to the returned flat list and to the
		/// group. It is also pushed to the matching series when one is found. A y encoding that is
		/// neither aggregate nor range yields no points for its group.
		/// </summary>
		protected System.Collections.Generic.List<ICartesianPointData> _createPoints(System.Collections.Generic.List<ICartesianGroupData> groups)
		{
			ISingleFieldDetailEncodingDefinition detailEncoding = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
			System.Collections.Generic.List<ICartesianPointData> pointsData = new System.Collections.Generic.List<ICartesianPointData>();
			foreach (ICartesianGroupData groupData in groups)
			{
				IDimension yDimension = groupData._y();
				// Maps each series' detail key to the series, so a result row can be routed to its
				// series by detail value. Series without a detail value are left out.
				_Map<GrapeCity.DataVisualization.Options.DataValueType, ICartesianSeriesData> seriesKeyDataMap = new _Map<GrapeCity.DataVisualization.Options.DataValueType, ICartesianSeriesData>();
				foreach (ICartesianSeriesData seriesData in groupData._getCartesianSeriesListData())
				{
					if (seriesData._detailValue() != null)
					{
						seriesKeyDataMap._set(seriesData._detailValue()._key(), seriesData);
					}
				}
				_Map<GrapeCity.DataVisualization.Options.DataValueType, IDimensionValue> yDimensionValueMap = new _Map<GrapeCity.DataVisualization.Options.DataValueType, IDimensionValue>();
				// Only for an ordinal y scale are the existing dimension values indexed by raw
				// value, so points reuse them. For other scales the map stays empty, every lookup
				// misses, and a new dimension value is made per point.
				if (yDimension._getDefinition()._getDefaultScaleType() == GrapeCity.DataVisualization.Options.ScaleType.Ordinal)
				{
					foreach (IDimensionValue dimensionValue in yDimension._dimensionValues())
					{
						yDimensionValueMap._set(dimensionValue.rawValue, dimensionValue);
					}
				}
				// Every point in the group uses this single x value, built from 0.0 converted to
				// `DataValueType`.
				_DimensionValue xDimensionValue = new _DimensionValue((GrapeCity.DataVisualization.Options.DataValueType)0.0, null, null);
				IValueEncodingDefinition yEncoding = groupData._yValueDefinition();
				System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryFilterOption> filters = new System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryFilterOption>();
				System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQuerySelectOption> selects = new System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQuerySelectOption>();
				System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryAggregateOption> aggregates = new System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryAggregateOption>();
				System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryGroupByOption> groupBys = new System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IQueryGroupByOption>();
				// Each group builds its own query, so filters and aggregates added for one y
				// encoding never leak into another group.
				IQuery query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);
				// Aggregates for the legend, data labels, tooltips and extended values are always
				// requested, whatever the y encoding, so each result item carries those values for
				// the point.
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(this._buildLegendQueryAggregateOptions()));
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(this._buildDataLabelQueryAggregateOptions()));
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(this._buildTooltipQueryAggregateOptions()));
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(this._buildExtendQueryAggregateOptions()));
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(filters, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(this._buildQueryFilterOptions()));
				if (yEncoding is IAggregateValueEncodingDefinition)
				{
					IAggregateValueEncodingDefinition aggregateYEncoding = (IAggregateValueEncodingDefinition)yEncoding;
					// With an aggregate set, rows are grouped by the detail field when present,
					// and the y field is reduced with that aggregate.
					if (aggregateYEncoding._aggregate != null)
					{
						if (detailEncoding != null)
						{
							GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groupBys, new GrapeCity.DataVisualization.Options._QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncoding._dataFieldDefinition, detailEncoding._sortDefinition, null, null), null));
						}
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, this._buildQueryAggregateOption(aggregateYEncoding._fieldDefinition, (GrapeCity.DataVisualization.Options.Aggregate) aggregateYEncoding._aggregate));
					}
					else
					{
						// Without an aggregate, the raw y field is selected per row and also
						// requested with `Aggregate.NONE`. The detail field is selected as well
						// when present, so each row can be routed to its series.
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(selects, this._buildQuerySelectOption(aggregateYEncoding._fieldDefinition));
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, this._buildQueryAggregateOption(aggregateYEncoding._fieldDefinition, GrapeCity.DataVisualization.Options.Aggregate.NONE));
						if (detailEncoding != null)
						{
							GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(selects, this._buildQuerySelectOption(detailEncoding._dataFieldDefinition));
						}
					}
					// Excluding nulls adds a value filter on the y field, so rows with no y value
					// do not become points.
					if (aggregateYEncoding._excludeNulls)
					{
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(filters, new GrapeCity.DataVisualization.Options._QueryFilterOption(_FilterDefinition._valueFilter, new System.Collections.Generic.List<IDataFieldDefinition>() { aggregateYEncoding._fieldDefinition }));
					}
					// The encoding's own filter is applied with an empty field list, in addition
					// to the shared query filters.
					if (aggregateYEncoding._filterDefinition != null)
					{
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(filters, new GrapeCity.DataVisualization.Options._QueryFilterOption(aggregateYEncoding._filterDefinition, new System.Collections.Generic.List<IDataFieldDefinition>()));
					}
					// Filters, grouping, selects and aggregates are chained on the one query and
					// run once for this group.
					IQueryResult result = query.filter(filters).groupBy(groupBys).select(selects).aggregate(aggregates).query();
					if (aggregateYEncoding._aggregate != null)
					{
						if (detailEncoding != null)
						{
							// With a detail encoding the result is grouped, so one point is made
							// per detail key from that grouping's aggregated item.
							foreach (IQueryGrouping grouping in result.groups)
							{
								// The y value is read under the key built from the field and
								// aggregate, the same pair used to request the aggregate. A
								// different pair would read a missing value.
								GrapeCity.DataVisualization.Options.DataValueType yValue = grouping.item._get(_QueryUtility._buildAggregateFieldKey(aggregateYEncoding._fieldDefinition._getDataField(), (GrapeCity.DataVisualization.Options.Aggregate) aggregateYEncoding._aggregate));
								IDimensionValue yDimensionValue = yDimensionValueMap._get(yValue);
								if (yDimensionValue == null)
								{
									yDimensionValue = new _DimensionValue(yValue, null, null);
								}
								IDetailValue detaiValue = null;
								// The first series in the group is the default. With a detail
								// encoding it is replaced by the map lookup, which yields null
								// when no series has that key.
								ICartesianSeriesData series = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(groupData._getCartesianSeriesListData(), 0);
								if (detailEncoding != null)
								{
									detaiValue = new _DetailValue(detailEncoding, grouping.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
									series = seriesKeyDataMap._get(detaiValue._key());
								}
								// The point keeps the grouping's data slices and item, along with
								// extended values read from the item.
								_CartesianSingleAggregateValuePointDataModel<ICartesianGroupData> point = new _CartesianSingleAggregateValuePointDataModel<ICartesianGroupData>(groupData, grouping._dataSlices, xDimensionValue, yDimensionValue, detaiValue, this._getExtendValues(grouping.item), grouping.item);
								if (series != null)
								{
									GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(series._getCartesianPointsData(), point);
								}
								// The point is added to the flat list and the group even when no
								// series matched, so those two lists can hold more points than all
								// the series together.
								GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(pointsData, point);
								GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groupData._getCartesianPointsData(), point);
							}
						}
						else
						{
							// Without a detail encoding, each result item with at least one data
							// slice becomes a point. Items with zero slices are skipped.
							foreach (IQueryItem queryItem in result.items)
							{
								if (queryItem._dataSlices._getLength() > 0)
								{
									GrapeCity.DataVisualization.Options.DataValueType yValue = queryItem.item._get(_QueryUtility._buildAggregateFieldKey(aggregateYEncoding._fieldDefinition._getDataField(), (GrapeCity.DataVisualization.Options.Aggregate) aggregateYEncoding._aggregate));
									IDimensionValue yDimensionValue = yDimensionValueMap._get(yValue);
									if (yDimensionValue == null)
									{
										yDimensionValue = new _DimensionValue(yValue, null, null);
									}
									IDetailValue detaiValue = null;
									ICartesianSeriesData series = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(groupData._getCartesianSeriesListData(), 0);
									if (detailEncoding != null)
									{
										// This branch runs only when `detailEncoding` is null, so
										// the series stays the group's first series.
										detaiValue = new _DetailValue(detailEncoding, queryItem.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
										series = seriesKeyDataMap._get(detaiValue._key());
									}
									_CartesianSingleAggregateValuePointDataModel<ICartesianGroupData> point = new _CartesianSingleAggregateValuePointDataModel<ICartesianGroupData>(groupData, queryItem._dataSlices, xDimensionValue, yDimensionValue, detaiValue, this._getExtendValues(queryItem.item), queryItem.item);
									if (series != null)
									{
										GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(series._getCartesianPointsData(), point);
									}
									GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(pointsData, point);
									GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groupData._getCartesianPointsData(), point);
								}
							}
						}
					}
					else
					{
						// In the raw-value branch, y is read by the plain field name rather than
						// an aggregate key, giving one point per selected row that has data
						// slices.
						foreach (IQueryItem queryItem in result.items)
						{
							if (queryItem._dataSlices._getLength() > 0)
							{
								// This is the field selected earlier. Ordinal lookups then reuse
								// the matching dimension value.
								GrapeCity.DataVisualization.Options.DataValueType yValue = queryItem.item._get(aggregateYEncoding._fieldDefinition._getDataField()._getName());
								IDimensionValue yDimensionValue = yDimensionValueMap._get(yValue);
								if (yDimensionValue == null)
								{
									yDimensionValue = new _DimensionValue(yValue, null, null);
								}
								IDetailValue detaiValue = null;
								ICartesianSeriesData series = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(groupData._getCartesianSeriesListData(), 0);
								if (detailEncoding != null)
								{
									detaiValue = new _DetailValue(detailEncoding, queryItem.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
									series = seriesKeyDataMap._get(detaiValue._key());
								}
								_CartesianSingleAggregateValuePointDataModel<ICartesianGroupData> point = new _CartesianSingleAggregateValuePointDataModel<ICartesianGroupData>(groupData, queryItem._dataSlices, xDimensionValue, yDimensionValue, detaiValue, this._getExtendValues(queryItem.item), queryItem.item);
								if (series != null)
								{
									GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(series._getCartesianPointsData(), point);
								}
								GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(pointsData, point);
								GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groupData._getCartesianPointsData(), point);
							}
						}
					}
				}
				else if (yEncoding is IRangeValueEncodingDefinition)
				{
					// A range encoding makes one point from a lower and an upper value. Both come
					// from aggregates, with grouping by the detail field when present.
					IRangeValueEncodingDefinition rangeYEncoding = (IRangeValueEncodingDefinition)yEncoding;
					if (detailEncoding != null)
					{
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groupBys, new GrapeCity.DataVisualization.Options._QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncoding._dataFieldDefinition, detailEncoding._sortDefinition, null, null), null));
					}
					// The encoding's aggregate is used for both ends when set. When it is null,
					// the lower field uses MIN and the upper field uses MAX. For example, null
					// gives MIN(lower) and MAX(upper), while SUM gives SUM for both.
					GrapeCity.DataVisualization.Options.Aggregate yRangeAggregateLow = _EnumExtension._toNonNullEnum(rangeYEncoding._aggregate, GrapeCity.DataVisualization.Options.Aggregate.MIN);
					GrapeCity.DataVisualization.Options.Aggregate yRangeAggregateHi = _EnumExtension._toNonNullEnum(rangeYEncoding._aggregate, GrapeCity.DataVisualization.Options.Aggregate.MAX);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, this._buildQueryAggregateOption(rangeYEncoding._lowerFieldDefinition, yRangeAggregateLow));
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(aggregates, this._buildQueryAggregateOption(rangeYEncoding._upperFieldDefinition, yRangeAggregateHi));
					if (rangeYEncoding._excludeNulls)
					{
						// Excluding nulls filters on both the lower and the upper field together.
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(filters, new GrapeCity.DataVisualization.Options._QueryFilterOption(_FilterDefinition._valueFilter, new System.Collections.Generic.List<IDataFieldDefinition>() { rangeYEncoding._lowerFieldDefinition, rangeYEncoding._upperFieldDefinition }));
					}
					if (rangeYEncoding._filterDefinition != null)
					{
						GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(filters, new GrapeCity.DataVisualization.Options._QueryFilterOption(rangeYEncoding._filterDefinition, new System.Collections.Generic.List<IDataFieldDefinition>()));
					}
					IQueryResult result = query.filter(filters).groupBy(groupBys).select(selects).aggregate(aggregates).query();
					// The result keys for both ends are computed once. They must be built from the
					// same field and aggregate pairs that were requested above.
					string yKeyLow = _QueryUtility._buildAggregateFieldKey(rangeYEncoding._lowerFieldDefinition._getDataField(), yRangeAggregateLow);
					string yKeyHi = _QueryUtility._buildAggregateFieldKey(rangeYEncoding._upperFieldDefinition._getDataField(), yRangeAggregateHi);
					if (detailEncoding != null)
					{
						// One range point per detail grouping; low and high are each mapped to an
						// existing ordinal dimension value or wrapped in a new one.
						foreach (IQueryGrouping grouping in result.groups)
						{
							GrapeCity.DataVisualization.Options.DataValueType yValueLow = grouping.item._get(yKeyLow);
							IDimensionValue yDimensionValueLow = yDimensionValueMap._get(yValueLow);
							if (yDimensionValueLow == null)
							{
								yDimensionValueLow = new _DimensionValue(yValueLow, null, null);
							}
							GrapeCity.DataVisualization.Options.DataValueType yValueHi = grouping.item._get(yKeyHi);
							IDimensionValue yDimensionValueHi = yDimensionValueMap._get(yValueHi);
							if (yDimensionValueHi == null)
							{
								yDimensionValueHi = new _DimensionValue(yValueHi, null, null);
							}
							IDetailValue detaiValue = null;
							// Series routing matches the aggregate branch: the first series by
							// default, replaced by the detail-key lookup, with null meaning the
							// point joins only the group and the flat list.
							ICartesianSeriesData series = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(groupData._getCartesianSeriesListData(), 0);
							if (detailEncoding != null)
							{
								detaiValue = new _DetailValue(detailEncoding, grouping.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
								series = seriesKeyDataMap._get(detaiValue._key());
							}
							// The range point holds both dimension values along with the
							// grouping's slices and item.
							_CartesianSingleRangeValuePointDataModel<ICartesianGroupData> point = new _CartesianSingleRangeValuePointDataModel<ICartesianGroupData>(groupData, grouping._dataSlices, xDimensionValue, yDimensionValueLow, yDimensionValueHi, detaiValue, this._getExtendValues(grouping.item), grouping.item);
							if (series != null)
							{
								GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(series._getCartesianPointsData(), point);
							}
							GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(pointsData, point);
							GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groupData._getCartesianPointsData(), point);
						}
					}
					else
					{
						// Without a detail encoding, each result item with at least one data slice
						// becomes a range point; items with zero slices are skipped.
						foreach (IQueryItem queryItem in result.items)
						{
							if (queryItem._dataSlices._getLength() > 0)
							{
								GrapeCity.DataVisualization.Options.DataValueType yValueLow = queryItem.item._get(yKeyLow);
								IDimensionValue yDimensionValueLow = yDimensionValueMap._get(yValueLow);
								if (yDimensionValueLow == null)
								{
									yDimensionValueLow = new _DimensionValue(yValueLow, null, null);
								}
								GrapeCity.DataVisualization.Options.DataValueType yValueHi = queryItem.item._get(yKeyHi);
								IDimensionValue yDimensionValueHi = yDimensionValueMap._get(yValueHi);
								if (yDimensionValueHi == null)
								{
									yDimensionValueHi = new _DimensionValue(yValueHi, null, null);
								}
								IDetailValue detaiValue = null;
								ICartesianSeriesData series = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(groupData._getCartesianSeriesListData(), 0);
								if (detailEncoding != null)
								{
									detaiValue = new _DetailValue(detailEncoding, queryItem.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
									series = seriesKeyDataMap._get(detaiValue._key());
								}
								_CartesianSingleRangeValuePointDataModel<ICartesianGroupData> point = new _CartesianSingleRangeValuePointDataModel<ICartesianGroupData>(groupData, queryItem._dataSlices, xDimensionValue, yDimensionValueLow, yDimensionValueHi, detaiValue, this._getExtendValues(queryItem.item), queryItem.item);
								if (series != null)
								{
									GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(series._getCartesianPointsData(), point);
								}
								GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(pointsData, point);
								GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(groupData._getCartesianPointsData(), point);
							}
						}
					}
				}
			}
			// Returns every point from every group, in group order and then in result order.
			return pointsData;
		}
	}
}
