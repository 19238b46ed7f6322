/*
 * Holds the groups, series and points of a Cartesian plot and derives two things from them:
 * absolute-value totals per group, per detail value and per X value, and the values of the X and Y
 * dimensions. Points are reached through the groups and then through each group's own series. Each
 * total is cached under the group's index the first time it is asked for, so the lists must be
 * complete before any total is read. Dimensions are built from the first matching axis option, and
 * for ordinal scales their values come from a grouped query over the data source.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Generic base for Cartesian plot data. The constructor only creates empty lists and caches,
	/// and nothing in this class adds to the group or series lists, so they must be filled before
	/// the flattening and total methods give useful results.
	/// </summary>
	public abstract class _BaseCartesianPlotData<TDefinition, TGroupData, TSeriesData, TPointData> : _BasePlotDataModel<ICartesianEncodingsDefinition, TDefinition>, ICartesianPlotData
		where TDefinition : class, ICartesianPlotDefinition
		where TGroupData : class, ICartesianGroupData
		where TSeriesData : class, ICartesianSeriesData
		where TPointData : class, ICartesianPointData
	{
		protected List<TGroupData> ___groups;
		/// <summary>
		/// Flat series list returned by _getCartesianSeriesListData. _totalValueByDetailsValue uses
		/// a series' position in this list as its cache slot.
		/// </summary>
		protected List<ICartesianSeriesData> ___seriesList;
		protected List<ICartesianPointData> ___points;

		/// <summary>
		/// Cache of the absolute-value sum for each group, keyed by the group's index in the group
		/// list. An entry is computed once and is never cleared in this class.
		/// </summary>
		private readonly Dictionary<double, double?> _xCategories_totalValue;
		/// <summary>
		/// For each group, a map from series slot to the absolute sum of the points that share a
		/// detail value.
		/// </summary>
		private readonly Dictionary<double, Dictionary<double, double?>> _xCategories_seriesCategories_totalValue;
		/// <summary>
		/// For each group, a map from an X value's index in that group's X dimension values to the
		/// absolute sum of the group's points at that X value.
		/// </summary>
		private readonly Dictionary<double, Dictionary<double, double?>> _xCategories_xValues_totalValue;

		public _BaseCartesianPlotData(TDefinition definition, IDataSource dataSource) : base(definition, dataSource)
		{
			this.___groups = new List<TGroupData>();
			this.___seriesList = new List<ICartesianSeriesData>();
			this.___points = new List<ICartesianPointData>();
			this._xCategories_totalValue = new Dictionary<double, double?>();
			this._xCategories_seriesCategories_totalValue = new Dictionary<double, Dictionary<double, double?>>();
			this._xCategories_xValues_totalValue = new Dictionary<double, Dictionary<double, double?>>();
		}

		public ICartesianPlotDefinition _getCartesianPlotDefinition()
		{
			return (ICartesianPlotDefinition)this._definition;
		}

		/// <summary>
		/// Walks the groups, then the series held by each group rather than ___seriesList, then
		/// their points, and skips null points. The list is rebuilt on every call, so each total
		/// that misses its cache scans all points.
		/// </summary>
		protected List<ICartesianPointData> _getCartesianPointsData()
		{
			var result = new List<ICartesianPointData>();
			foreach (var groupData in this._getCartesianGroupsData())
			{
				foreach (var categoryData in groupData._getCartesianSeriesListData())
				{
					foreach (var pointData in categoryData._getCartesianPointsData())
					{
						if (pointData != null)
						{
							result.push(pointData);
						}
					}
				}
			}

			return result;
		}

		public List<ICartesianGroupData> _getCartesianGroupsData()
		{
			// Returns the group list, viewed as the interface type, through asArray.
			return this.___groups.asArray<ICartesianGroupData>();
		}

		public List<ICartesianSeriesData> _getCartesianSeriesListData()
		{
			return this.___seriesList;
		}

		protected ICartesianGroupData _createGroupData(IDimension xDimension, IDimension yDimension, IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition, IDataSlices dataSlices)
		{
			return new _CartesianGroupData<_BaseCartesianPlotData<TDefinition, TGroupData, TSeriesData, TPointData>>(this, xDimension, yDimension, xDefinition, valueDefinition, dataSlices);
		}

		protected ICartesianSeriesData _createSeries(ICartesianGroupData group, IDetailValue detailValue, IDataSlices dataSlices)
		{
			return new _CartesianSeriesDataModel(group, detailValue, dataSlices);
		}

		/// <summary>
		/// Returns the sum of the absolute values of all points in the point's group. For example,
		/// values 3, -2 and 5 give 10.
		/// </summary>
		public double _totalValue(ICartesianPointData point)
		{
			var categoryIndex = this._getCartesianGroupsData().indexOf(point._getCartesianGroupData());
			// A missing entry has no value. Seeding it with 0 before summing means the total is
			// computed only once per group, even when the sum is 0.
			if (!this._xCategories_totalValue.get(categoryIndex).HasValue)
			{
				this._xCategories_totalValue.set(categoryIndex, 0);
				foreach (var p in this._getCartesianPointsData())
				{
					if (p._getCartesianGroupData() == point._getCartesianGroupData())
					{
						this._xCategories_totalValue.set(categoryIndex, this._xCategories_totalValue.get(categoryIndex) + Math.abs(p._value()));
					}
				}
			}

			return this._xCategories_totalValue.get(categoryIndex).Value;
		}

		/// <summary>
		/// Returns the sum of the absolute values of every point in the plot, across all groups,
		/// whose detail value equals this point's. When this point has no detail value, it sums
		/// every point that also has none. The result is cached under the point's group.
		/// </summary>
		public double _totalValueByDetailsValue(ICartesianPointData point)
		{
			var categoryIndex = this._getCartesianGroupsData().indexOf(point._getCartesianGroupData());
			if (this._xCategories_seriesCategories_totalValue.get(categoryIndex) == null)
			{
				this._xCategories_seriesCategories_totalValue.set(categoryIndex, new Dictionary<double, double?>());
			}

			var valuesByXCategory = this._xCategories_seriesCategories_totalValue.get(categoryIndex);

			var detailValue = point._detailValue();
			// The slot is the index of the first series whose detail value equals the point's. A
			// null detail value, or one that matches no series, stays at 0, the same slot as the
			// first series.
			var seriesCategoryIndex = 0;
			if (detailValue != null)
			{
				for (var seriesIndex = 0; seriesIndex < this._getCartesianSeriesListData().Count; seriesIndex++)
				{
					var cartesianSeriesData = this._getCartesianSeriesListData().get(seriesIndex);
					if (cartesianSeriesData._detailValue() != null)
					{
						if (_DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(detailValue, cartesianSeriesData._detailValue()))
						{
							seriesCategoryIndex = seriesIndex;
							break;
						}
					}
				}
			}

			var totalValue = valuesByXCategory.get(seriesCategoryIndex);
			if (!totalValue.HasValue)
			{
				valuesByXCategory.set(seriesCategoryIndex, 0);
				foreach (var p in this._getCartesianPointsData())
				{
					// Detail values match when both are non-null and the comparer calls them
					// equal, or when both are null.
					if ((p._detailValue() != null && (detailValue != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(p._detailValue(), detailValue)))
						|| (p._detailValue() == null && detailValue == null)
					)
					{
						valuesByXCategory.set(seriesCategoryIndex, valuesByXCategory.get(seriesCategoryIndex) + Math.abs(p._value()));
					}
				}
			}

			totalValue = valuesByXCategory.get(seriesCategoryIndex);
			return totalValue.Value;
		}

		/// <summary>
		/// Returns the sum of the absolute values of the points in the same group whose X value
		/// equals this point's. For example, two points at the same X with values 4 and -6 give 10.
		/// </summary>
		public double _totalValueByCategoryValue(ICartesianPointData point)
		{
			var categoryIndex = this._getCartesianGroupsData().indexOf(point._getCartesianGroupData());
			if (this._xCategories_xValues_totalValue.get(categoryIndex) == null)
			{
				this._xCategories_xValues_totalValue.set(categoryIndex, new Dictionary<double, double?>());
			}

			var valuesByXCategory = this._xCategories_xValues_totalValue.get(categoryIndex);

			var xValue = point._xValue();
			// The cache slot is the position of the X value in the group's X dimension values.
			var xValueIndex = point._getCartesianGroupData()._x()._dimensionValues().indexOf(xValue);
			var totalValue = valuesByXCategory.get(xValueIndex);
			if (!totalValue.HasValue)
			{
				valuesByXCategory.set(xValueIndex, 0);
				foreach (var p in this._getCartesianPointsData())
				{
					if (point._getCartesianGroupData() == p._getCartesianGroupData() && p._xValue() == xValue)
					{
						valuesByXCategory.set(xValueIndex, valuesByXCategory.get(xValueIndex) + Math.abs(p._value()));
					}
				}
			}

			totalValue = valuesByXCategory.get(xValueIndex);
			return totalValue.Value;
		}

		/// <summary>
		/// Builds the X dimension from the encoding and the first X-axis option, or from null when
		/// there is none, then fills its values from the data source. It is virtual, so a derived
		/// plot can override how the dimension is built.
		/// </summary>
		protected virtual IDimension _createXDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
		{
			var dimensionBuilder = new _DimensionBuilder();
			var axisList = this._definition._axisOptions.filter(a => a.type == AxisType.XAxis);
			var dimension = dimensionBuilder.build(encodingDefinition, axisList.Count > 0 ? axisList.get(0) : null, this._definition);
			this._createDimensionValue(encodingDefinition, dimension, dataSource, axisList.Count > 0 ? axisList.get(0) : null);

			return dimension;
		}

		/// <summary>
		/// Works the same way as the X version but uses the first Y-axis option.
		/// </summary>
		protected virtual IDimension _createYDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
		{
			var dimensionBuilder = new _DimensionBuilder();
			var axisList = this._definition._axisOptions.filter(a => a.type == AxisType.YAxis);
			var dimension = dimensionBuilder.build(encodingDefinition, axisList.Count > 0 ? axisList.get(0) : null, this._definition);
			this._createDimensionValue(encodingDefinition, dimension, dataSource, axisList.Count > 0 ? axisList.get(0) : null);

			return dimension;
		}

		/// <summary>
		/// Adds dimension values only for ordinal scales. Other scale types, and a null data
		/// source, leave the dimension as the builder made it.
		/// </summary>
		protected void _createDimensionValue(IEncodingDefinition encodingDefinition, IDimension dimension, IDataSource dataSource, IAxisOption axisOption)
		{
			if (dataSource == null)
			{
				return;
			}

			ValueScaleType scaleType;
			// A scale type set on the axis option takes precedence over the default that the
			// builder derives from the encoding.
			if (axisOption == null || axisOption.scale == null || !axisOption.scale.type.HasValue)
			{
				scaleType = _DimensionBuilder._getDefaultScaleType(encodingDefinition);
			}
			else
			{
				scaleType = axisOption.scale.type.Value;
			}

			if (scaleType == ValueScaleType.Ordinal)
			{
				var groupByOptions = new List<IQueryGroupByOption>();
				var aggregateOptions = new List<IQueryAggregateOption>();

				// An encoding can implement more than one of these three interfaces. Each one it
				// implements adds a group-by on its field, using its sort and, when _excludeNulls
				// is set, a filter that drops null values.
				var aggregateValueEncodingDefinition = encodingDefinition is IAggregateValueEncodingDefinition ? encodingDefinition as IAggregateValueEncodingDefinition : null;
				if (aggregateValueEncodingDefinition != null)
				{
					var valueFilter = aggregateValueEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
					groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(aggregateValueEncodingDefinition._fieldDefinition, aggregateValueEncodingDefinition._sortDefinition, valueFilter)));
				}

				var valueEncodingDefinition = encodingDefinition is IXyValueEncodingDefinition ? encodingDefinition as IXyValueEncodingDefinition : null;
				if (valueEncodingDefinition != null)
				{
					var valueFilter = valueEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
					groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(valueEncodingDefinition._getDataFieldDefinition(), valueEncodingDefinition._sortDefinition, valueFilter)));
				}

				var xEncodingDefinition = encodingDefinition is IXFieldEncodingDefinition ? encodingDefinition as IXFieldEncodingDefinition : null;
				if (xEncodingDefinition != null)
				{
					var valueFilter = xEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
					groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(xEncodingDefinition._getXDataFieldDefinition(), xEncodingDefinition._sortDefinition, valueFilter)));
				}

				// The aggregates supply the text for each dimension value. The query applies the
				// filters from _buildQueryFilterOptions first, then aggregates, then groups.
				aggregateOptions.push(this._buildDimensionTextQueryAggregateOptions().toArray());

				var filterOptions = new List<IQueryFilterOption>();
				filterOptions.push(this._buildQueryFilterOptions().toArray());

				var data = dataSource
					._getDataSourceDefinition()
					._buildQuery(dataSource)
					.filter(filterOptions)
					.aggregate(aggregateOptions)
					.groupBy(groupByOptions)
					.query();

				var valueHashMap = new _Map<DataValueType, IDimensionValue>();
				// Each result group becomes one dimension value built from the group key, with
				// that key as its only key.
				foreach (var group in data.groups)
				{
					var dimensionValue = new _DimensionValue(group.key, new List<DataValueType>() { group.key }, group.item);
					if (!valueHashMap._has(this._generateHashKey(dimensionValue._keys, dimensionValue.rawValue)))
					{
						dimension._addValue(dimensionValue);
						// After the value is added, its number is set to the new count, so values
						// are numbered from 1 in query order: the first group gets 1 and the third
						// gets 3.
						dimensionValue._updatevalue((double)dimension._dimensionValues().Count);
					}
				}
			}
		}

		/// <summary>
		/// Walks the category tree depth first and turns only leaf nodes into dimension values, in
		/// visit order. Each value carries its leaf's full key path and aggregate values.
		/// </summary>
		protected List<IDimensionValue> _buildDimensionValues(List<ICategoryDataModel> groups)
		{
			var values = new List<IDimensionValue>();
			_TreeNodeUtility._traverseDFS(groups, (g, depth) =>
			{
				if (g._getChildren().Count == 0)
				{
					var value = new _DimensionValue(g.key, g._getKeys(), g._aggregateValues);
					values.push(value);
				}
			}, 0);

			return values;
		}

		/// <summary>
		/// Builds a string key from the keys joined with underscores, followed by the raw value if
		/// there is one. Date keys are replaced by their valueOf result so that equal dates give
		/// equal keys. For example, keys A and B with raw value 7 give A_B7.
		/// </summary>
		protected DataValueType _generateHashKey(List<DataValueType> keys, DataValueType rawValue)
		{
			var hashKeys = new List<DataValueType>();
			foreach (var key in keys)
			{
				if (key == null)
				{
					hashKeys.push(key);
				}
				else if (_DataValueTypeUtility._isDate(key))
				{
					hashKeys.push(_DataValueTypeUtility._toDataValueTypeOrNull(key.valueOf()));
				}
				else
				{
					hashKeys.push(key);
				}
			}

			return hashKeys.join("_") + (rawValue != null ? rawValue.toString() : "");
		}

		/// <summary>
		/// Marks series as filtered in place. A series without points is filtered on its own. A
		/// series whose detail definition excludes nulls and for which _isNulls is true is filtered
		/// together with each of its points.
		/// </summary>
		protected void _excludeNullsFilterSeriesList(List<ICartesianSeriesData> seriesList)
		{
			foreach (var s in seriesList)
			{
				var detailValue = s._detailValue();

				if (s._getCartesianPointsData().Count == 0)
				{
					s._filtered = true;
				}
				else if (detailValue != null && detailValue._definition()._excludeNulls && s._isNulls())
				{
					s._filtered = true;
					foreach (var cartesianPointData in s._getCartesianPointsData())
					{
						cartesianPointData._filtered = true;
					}
				}
			}
		}
	}
}
