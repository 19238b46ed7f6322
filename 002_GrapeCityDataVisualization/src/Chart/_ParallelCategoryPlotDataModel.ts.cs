/*
 * Turns a data source into series and points for a parallel plot whose axis values are categories.
 * `_initialize` first asks `_createCategoryValues` for the ordered category list. It then runs one
 * grouped, aggregated query, optionally nested by a detail field. It matches each resulting group
 * to a category value to build points. With a detail definition, `_createSeriesList` supplies one
 * series per detail value. Otherwise a single series collects every point. `_createPoint` and
 * `_createSeries` are the factories both paths use, and the results end up in the inherited
 * `_seriesList` and `_categoryValues`.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ParallelCategoryPlotDataModel : _BaseParallelPlotDataModel<IAggregateValueEncodingDefinition>
	{
		/// <summary>
		/// Category encoding supplied to the constructor; it drives category grouping, sorting,
		/// null exclusion and filtering in both queries.
		/// </summary>
		private readonly ISingleFieldCategoryEncodingDefinition bwm;

		public _ParallelCategoryPlotDataModel(
			IParallelPlotDefinition definition,
			IDataSource dataSource,
			PluginCollection pluginCollection,
			IAggregateValueEncodingDefinition valueDefinition,
			ISingleFieldCategoryEncodingDefinition categoryEncodingDefinition) :
			base(definition, dataSource, pluginCollection, valueDefinition)
		{
			this.bwm = categoryEncodingDefinition;
		}

		/// <summary>
		/// Must run after construction and fills `_categoryValues` before the point-matching
		/// callbacks read them. A point is created only when a group key equals one of those
		/// precomputed category values, so groups filtered out of the category query produce no
		/// point.
		/// </summary>
		public override void _initialize()
		{
			var dataSource = this._dataSource;

			var orderBy = new List<QueryOrderByOption>();
			orderBy.push(new QueryOrderByOption(this.bwm._dataSliceSortDefinition, this.bwm._dataFieldDefinition));

			// Category indices come from this separate query, so point order later follows this
			// list rather than the order of the main query's groups.
			this._categoryValues = this._createCategoryValues(dataSource, this._valueDefinition).toArray();

			var detailDefinition = this._definition._getGenericEncodingsDefinition()._getSingleFieldDetailDefinition();
			// The detail grouping is pushed first so it becomes the outer level, with the category
			// as the inner level. The traversal below relies on this nesting.
			var groupBy = new List<IQueryGroupByOption>();
			if (detailDefinition != null)
			{
				groupBy.push(
				new QueryGroupByOption(
					new _GroupingDefinition(
						detailDefinition._dataFieldDefinition,
						detailDefinition._sortDefinition,
						null,
						null
						)
				)
				);
			}

			// A null `_excludeNulls` counts as true here, because only an explicit false skips the
			// null-category filter.
			var categoryFilter = !(this.bwm._excludeNulls == false) ? _FilterDefinition._categoryFilter : null;
			groupBy.push(
				new QueryGroupByOption(
					new _GroupingDefinition(
						this.bwm._dataFieldDefinition,
						this.bwm._sortDefinition,
						categoryFilter,
						null
						)
				)
			);

			var filter = new List<IQueryFilterOption>();
			// Same rule as for the category: only an explicit false keeps null values in the
			// aggregate.
			if (!(this._valueDefinition._excludeNulls == false))
			{
				var valueFieldDefinition = this._valueDefinition._fieldDefinition;
				filter.push(new QueryFilterOption(
					_FilterDefinition._valueFilter,
					new List<IDataFieldDefinition>() { valueFieldDefinition }
				));
			}
			if (!(this._valueDefinition._filterDefinition == null))
			{
				filter.push(new QueryFilterOption(
					this._valueDefinition._filterDefinition,
					new List<IDataFieldDefinition>())
				);
			}
			if (!(this.bwm._filterDefinition == null))
			{
				filter.push(new QueryFilterOption(
					this.bwm._filterDefinition,
					new List<IDataFieldDefinition>())
				);
			}

			var aggregate = new List<QueryAggregateOption>();
			var valueField = this._valueDefinition._fieldDefinition;
			// Falls back to Sum when no aggregate is set. The built key, for example the aggregate
			// name plus "(" plus the field name, is later used to read that aggregate out of each
			// group's item map, so the two must stay identical.
			var aggregateKind = this._valueDefinition._aggregate ?? Aggregate.Sum;
			var valueKey = _EnumUtility._toStringFromAggregate(aggregateKind) + "(" + valueField._getFieldName();

			aggregate.push(new QueryAggregateOption(valueField, aggregateKind, valueKey));

			// The extra tooltip, legend, extend and data-label aggregates travel in the same query
			// so each group's item map also carries their values for the point.
			aggregate.push(this._buildTooltipQueryAggregateOptions().toArray());
			filter.push(this._buildQueryFilterOptions().toArray());
			aggregate.push(this._buildLegendQueryAggregateOptions().toArray());
			aggregate.push(this._buildExtendQueryAggregateOptions().toArray());
			aggregate.push(this._buildDataLabelQueryAggregateOptions().toArray());

			var addGroups = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, this._pluginCollection)
				.filter(filter)
				.orderBy(orderBy)
				.groupBy(groupBy)
				.aggregate(aggregate)
				.query()
				.groups;

			var parallelSeries = new List<IParallelSeriesData>();

			if (detailDefinition != null)
			{
				var list = this._createSeriesList(dataSource, detailDefinition);

				foreach (var series in list)
				{
					parallelSeries.push(series);
				}

				// In this traversal the callback's first argument is the parent's return value.
				// For top-level detail groups it is null, and the callback returns the series
				// whose detail key matches. For their child category groups it is that series, and
				// the callback adds a point and returns null.
				_TreeNodeUtility._traverseGrouping(addGroups, null, 0, new _TreeNodeGroupingTraverseCallback<IParallelSeriesData, IQueryGrouping>(
				delegate (IParallelSeriesData a, IQueryGrouping b, int c)
				{
					IParallelPointData point = default;

					if (!(a == null))
					{
						foreach (var categoryValue in this._categoryValues)
						{
							// Linear search over category values, stopping at the first equal key;
							// keys with no matching category are silently skipped.
							if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryValue._getValue(), b.key))
							{
								var values = b.item._get(valueKey);
								point = this._createPoint(b._dataSlices, a, categoryValue, new _DimensionValue(values, null, null), b.item);

								a._getParallelPoints().push(point);

								break;
							}
						}
						return null;
					}

					foreach (var series in parallelSeries)
					{
						if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(series._getDetailValue()._key(), b.key))
						{
							return series;
						}
					}
					return null;
				}));
			}
			else
			{
				var series = this._createSeries(this._dataSlices, this._valueDefinition, null);
				parallelSeries.push(series);

				// Without detail, every group node is visited and any whose key matches a category
				// value adds a point to the single series.
				_TreeNodeUtility._traverseDFS(addGroups, new _TreeNodeTraverseCallback<IQueryGrouping>(
				delegate (IQueryGrouping a, int b)
				{
					IParallelPointData point = default;

					foreach (var categoryValue in this._categoryValues)
					{
						if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryValue._getValue(), a.key))
						{
							var values = a.item._get(valueKey);
							point = this._createPoint(a._dataSlices, series, categoryValue, new _DimensionValue(values, null, null), a.item);

							series._getParallelPoints().push(point);

							break;
						}
					}
				}),
				0
				);
			}

			foreach (var series in parallelSeries)
			{
				// Sorts points by the category index assigned at creation. For example, points
				// with indices 2, 0, 1 end up as 0, 1, 2, matching the axis order.
				series._getParallelPoints().sort(delegate (IParallelPointData a, IParallelPointData b)
				{
					return a._getCategoryValue()._getIndex() - b._getCategoryValue()._getIndex();
				});
			}

			// Drops series with no points. When a detail definition exists and its `_excludeNulls`
			// is not explicitly false, it also drops series for which `_isNulls()` is true.
			this._seriesList = parallelSeries.filter(delegate (IParallelSeriesData a)
			{
				return a._getParallelPoints().Count > 0 &&
				(
					detailDefinition == null ||
					detailDefinition._excludeNulls == false ||
					a._isNulls() == false
				);
			}).toArray();
		}

		/// <summary>
		/// Runs its own category-only grouping with the category's filter and sort plus the shared
		/// query filters. Each key becomes a value model whose index is the list length at
		/// insertion, so indices run 0, 1, 2… in traversal order.
		/// </summary>
		protected List<IParallelCategoryValueModel> _createCategoryValues(IDataSource dataSource, IAggregateValueEncodingDefinition valueDefinition)
		{
			var categoryDefinition = this.bwm;
			var categoryField = categoryDefinition._dataFieldDefinition;

			var filter = !(categoryDefinition._excludeNulls == false) ? _FilterDefinition._categoryFilter : null;

			var orderBy = new List<QueryOrderByOption>();
			orderBy.push(new QueryOrderByOption(categoryDefinition._dataSliceSortDefinition, categoryField));

			var groupBy = new List<IQueryGroupByOption>();
			groupBy.push(
				new QueryGroupByOption(
					new _GroupingDefinition(
						categoryField,
						categoryDefinition._sortDefinition,
						filter,
						null
						)
				)
			);

			var filters = new List<IQueryFilterOption>();
			if (!(categoryDefinition._filterDefinition == null))
			{
				filters.push(new QueryFilterOption(
					categoryDefinition._filterDefinition,
					new List<IDataFieldDefinition>())
				);
			}

			filters.push(this._buildQueryFilterOptions().toArray());

			var groups = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, this._pluginCollection)
				.filter(filters)
				.orderBy(orderBy)
				.groupBy(groupBy)
				.query()
				.groups;

			var categoryValues = new List<IParallelCategoryValueModel>();
			var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._pluginCollection);

			_TreeNodeUtility._traverseDFS(groups, new _TreeNodeTraverseCallback<IQueryGrouping>(
			delegate (IQueryGrouping a, int b)
			{
				var aggregate = a.key;

				// Uses the string format builder when one exists. Otherwise it falls back to the
				// key's `toString()`, or null for a null key.
				var format = stringFormatting != null ? stringFormatting.format(categoryField._format, aggregate, null) : aggregate != null ? aggregate.toString() : null;
				categoryValues.push(new _ParallelCategoryValueModel(aggregate, format, valueDefinition._fieldDefinition, categoryValues.Count));
			}),
			0
			);

			return categoryValues;
		}

		/// <summary>
		/// Groups by the detail field with only the shared filters applied, so a series is created
		/// for each detail key before any points are attached.
		/// </summary>
		protected List<IParallelSeriesData> _createSeriesList(IDataSource dataSource, ISingleFieldDetailEncodingDefinition detailDefinition)
		{
			var groupBy = new List<IQueryGroupByOption>();
			groupBy.push(
			new QueryGroupByOption(
				new _GroupingDefinition(
					detailDefinition._dataFieldDefinition,
					detailDefinition._sortDefinition,
					null,
					null
					)
			)
			);

			var filters = new List<IQueryFilterOption>();
			filters.push(this._buildQueryFilterOptions().toArray());

			var groups = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, this._pluginCollection)
				.filter(filters)
				.groupBy(groupBy)
				.query()
				.groups;

			var seriesList = new List<IParallelSeriesData>();

			_TreeNodeUtility._traverseDFS(groups, new _TreeNodeTraverseCallback<IQueryGrouping>(
			delegate (IQueryGrouping a, int b)
			{
				var series = this._createSeries(a._dataSlices, this._valueDefinition, new _DetailValue(detailDefinition, a.key));
				seriesList.push(series);
			}),
			0
			);

			return seriesList;
		}

		protected IParallelPointData _createPoint(
			IDataSlices dataSlices,
			IParallelSeriesData series,
			IParallelCategoryValueModel categoryValue,
			IDimensionValue yValue,
			_Map<string, DataValueType> aggregateValues)
		{
			// Extended values are derived from the same aggregate map that is also stored on the
			// point.
			return new _ParallelPointDataModel(
				series,
				dataSlices,
				categoryValue,
				yValue,
				this._getExtendValues(aggregateValues),
				aggregateValues
			);
		}

		/// <summary>
		/// Passes this model as the owner of the new category series.
		/// </summary>
		protected IParallelSeriesData _createSeries(IDataSlices dataSlices, IAggregateValueEncodingDefinition valueDefinition, IDetailValue detailValue)
		{
			return new _ParallelCategorySeriesDataModel(this, dataSlices, valueDefinition, detailValue);
		}
	}
}
