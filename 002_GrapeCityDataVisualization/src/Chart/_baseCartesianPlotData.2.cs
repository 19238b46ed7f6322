/*
 * Builds the data model for a cartesian plot and summarizes it. It holds the group, series and
 * point lists, builds the x and y dimensions with their category values, and computes totals of
 * absolute point values. Points are reached by walking groups, then series, then points. The
 * stored point list is not used for this. The three total methods cache under the position of the
 * point's group in the group list, so each total is summed once and reused on later calls. Ordinal
 * dimension values come from a grouped query against the data source, one value per query group.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// TGroupData types the stored group list, while series and points are held only through their
    /// cartesian interfaces.
    /// </summary>
    public abstract class _BaseCartesianPlotData<TDefinition, TGroupData, TSeriesData, TPointData>
        : _BasePlotDataModel<ICartesianEncodingsDefinition, TDefinition>, ICartesianPlotData, IWithEncodingsDefinition<ICartesianEncodingsDefinition>
        where TDefinition : class, ICartesianPlotDefinition
        where TGroupData : class, ICartesianGroupData
        where TSeriesData : class, ICartesianSeriesData
        where TPointData : class, ICartesianPointData
    {
        protected List<TGroupData> ___groups;
        protected List<ICartesianSeriesData> ___seriesList;
        protected List<ICartesianPointData> ___points;
        /// <summary>
        /// Keyed by group position; each entry holds the sum of absolute point values for that
        /// group.
        /// </summary>
        private readonly Dictionary<double, double?> _totalValueCache;
        /// <summary>
        /// Outer key is the group position. Inner key is the index of the series matched by detail
        /// value, or NaN when the point has no detail value or no series matches.
        /// </summary>
        private readonly Dictionary<double, Dictionary<double, double?>> _totalValueByDetailsValueCache;
        /// <summary>
        /// Outer key is the group position; inner key is the position of the point's x value among
        /// the group's x dimension values.
        /// </summary>
        private readonly Dictionary<double, Dictionary<double, double?>> _totalValueByCategoryValueCache;

        public _BaseCartesianPlotData(TDefinition definition, IDataSource dataSource)
           : base(definition, dataSource)
        {
            this.___groups = new List<TGroupData>();
            this.___seriesList = new List<ICartesianSeriesData>();
            this.___points = new List<ICartesianPointData>();
            this._totalValueCache = new Dictionary<double, double?>();
            this._totalValueByDetailsValueCache = new Dictionary<double, Dictionary<double, double?>>();
            this._totalValueByCategoryValueCache = new Dictionary<double, Dictionary<double, double?>>();
        }

        public ICartesianPlotDefinition _getCartesianPlotDefinition()
        {
            return base._definition;
        }

        /// <summary>
        /// Visits groups in list order, then each group's series, then each series' points, so the
        /// result follows that nesting and skips null points. The list is rebuilt on every call, so
        /// each total computation repeats the full walk.
        /// </summary>
        protected List<ICartesianPointData> _getCartesianPointsData()
        {
            List<ICartesianPointData> points = new List<ICartesianPointData>();
            foreach (ICartesianGroupData group in this._getCartesianGroupsData())
            {
                foreach (ICartesianSeriesData series in group._getCartesianSeriesListData())
                {
                    foreach (ICartesianPointData point in series._getCartesianPointsData())
                    {
                        if (point != null)
                        {
                            points.push(point);
                        }
                    }
                }
            }
            return points;
        }

        public List<ICartesianGroupData> _getCartesianGroupsData()
        {
            return this.___groups.asArray<ICartesianGroupData>();
        }

        public List<ICartesianSeriesData> _getCartesianSeriesListData()
        {
            return this.___seriesList;
        }

        protected ICartesianGroupData _createGroupData(
            IDimension xDimension,
            IDimension yDimension,
            IEncodingDefinition xDefinition,
            IValueEncodingDefinition valueDefinition,
            IDataSlices dataSlices)
        {
            return new _CartesianGroupData<_BaseCartesianPlotData<TDefinition, TGroupData, TSeriesData, TPointData>>(this, xDimension, yDimension, xDefinition, valueDefinition, dataSlices);
        }

        protected ICartesianSeriesData _createSeries(
            ICartesianGroupData group,
            IDetailValue detailValue,
            IDataSlices dataSlices)
        {
            return new _CartesianSeriesDataModel(group, detailValue, dataSlices);
        }

        public double _totalValue(ICartesianPointData point)
         {
             // Using the group's position as key lets all points of one group share a single
             // cached total.
             double group = this._getCartesianGroupsData().indexOf(point._getCartesianGroupData());

             // A missing entry reads as no value, which triggers summing; the entry is seeded with
             // 0 before the loop adds to it.
             if (this._totalValueCache.get(group).HasValue == false)
             {
                 this._totalValueCache.set(group, 0);

                 foreach (ICartesianPointData item in this._getCartesianPointsData())
                 {
                     if (item._getCartesianGroupData() == point._getCartesianGroupData())
                     {
                         // Absolute values are added, so negative points raise the total: values 3
                         // and -2 in one group give 5.
                         this._totalValueCache.set(group, this._totalValueCache.get(group).Value + TypeScript.Math.abs(item._value()));
                     }
                 }
             }

             return this._totalValueCache.get(group).Value;
         }

         public double _totalValueByDetailsValue(ICartesianPointData point)
         {
             IDetailValue detailValue;
             double series;
             double group = this._getCartesianGroupsData().indexOf(point._getCartesianGroupData());

             if (this._totalValueByDetailsValueCache.get(group) == null)
             {
                 this._totalValueByDetailsValueCache.set(group, new Dictionary<double, double?>());
             }

             Dictionary<double, double?> groupDictionary = this._totalValueByDetailsValueCache.get(group);

             // NaN stays the key when the point has no detail value or no series carries an equal
             // one. Double.Equals treats NaN as equal to itself, so such points share one cached
             // slot per group.
             detailValue = point._detailValue(); series = double.NaN;

             if (detailValue != null)
             {
                 // The first series in list order whose detail value equals the point's supplies
                 // the key; later matches are ignored because of the break.
                 for (int i = 0; i < this._getCartesianSeriesListData().Count; i++)
                 {
                     ICartesianSeriesData seriesItemData = this._getCartesianSeriesListData().get(i);
                     if (seriesItemData._detailValue() != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(detailValue, seriesItemData._detailValue()) == true)
                     {
                         series = i;
                         break;
                     }
                 }
             }

             if (groupDictionary.get(series).HasValue == false)
             {
                 groupDictionary.set(series, 0);

                 foreach (ICartesianPointData item in this._getCartesianPointsData())
                 {
                     // Adds points whose detail value equals the point's, or pairs where both have
                     // none. The loop does not compare groups, so the sum covers matching points
                     // in every group, while the result is stored under this point's group.
                     if (item._detailValue() != null && detailValue != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(item._detailValue(), detailValue) == true
                         || item._detailValue() == null && detailValue == null)
                     {
                         groupDictionary.set(series, groupDictionary.get(series).Value + TypeScript.Math.abs(item._value()));
                     }
                 }
             }

             return groupDictionary.get(series).Value;
         }

         public double _totalValueByCategoryValue(ICartesianPointData point)
         {
             IDimensionValue value;
             double dimension; double? groupTotalValueByDimensionValue;
             double group = this._getCartesianGroupsData().indexOf(point._getCartesianGroupData());

             if (this._totalValueByCategoryValueCache.get(group) == null)
             {
                 this._totalValueByCategoryValueCache.set(group, new Dictionary<double, double?>());
             }

             Dictionary<double, double?> groupDictionary = this._totalValueByCategoryValueCache.get(group);

             IDimension groupDimension = point._getCartesianGroupData()._x();
             value = point._xValue();

             // The key is the value's position in the group's x dimension: with values A, B, C a
             // point at B gets the position of B.
             dimension = groupDimension._dimensionValues().indexOf(value);

             groupTotalValueByDimensionValue = groupDictionary.get(dimension);

             if (groupTotalValueByDimensionValue.HasValue == false)
             {
                 groupDictionary.set(dimension, 0);

                 foreach (ICartesianPointData item in this._getCartesianPointsData())
                 {
                     // Counts points of the same group whose x value is the very same dimension
                     // value object, since == on interface types compares references.
                     if (point._getCartesianGroupData() == item._getCartesianGroupData() && item._xValue() == value)
                     {
                         groupDictionary.set(dimension, groupDictionary.get(dimension).Value + TypeScript.Math.abs(item._value()));
                     }
                 }
             }

             return groupDictionary.get(dimension).Value;
         }


         protected virtual IDimension _createXDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
         {
             _DimensionBuilder dimensionBuilder = new _DimensionBuilder();
             // Only the first X axis option is used. Without one, null is passed on, and the value
             // loader then takes its scale type from the encoding.
             List<IAxisOption> axisOptions = this._definition._axisOptions.filter(a => a.type == AxisType.X);
             IDimension xDimension = dimensionBuilder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions.get(0) : null, this._definition);

             this._createDimensionValue(encodingDefinition, xDimension, dataSource, axisOptions.Count > 0 ? axisOptions.get(0) : null);

             return xDimension;
         }

         protected virtual IDimension _createYDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
         {
             _DimensionBuilder dimensionBuilder = new _DimensionBuilder();
             // Mirrors the x case with the first Y axis option.
             List<IAxisOption> axisOptions = this._definition._axisOptions.filter(a => a.type == AxisType.Y);
             IDimension yDimension = dimensionBuilder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions.get(0) : null, this._definition);

             this._createDimensionValue(encodingDefinition, yDimension, dataSource, axisOptions.Count > 0 ? axisOptions.get(0) : null);

             return yDimension;
         }

         protected void _createDimensionValue(
             IEncodingDefinition encodingDefinition,
             IDimension dimension,
             IDataSource dataSource,
             IAxisOption axisOption)
         {
             // Without a data source no values are loaded and the dimension keeps whatever the
             // builder gave it.
             if (dataSource == null)
                 return;

             List<IQueryFilterOption> queryFilterOptions;
             // An explicit scale type on the axis wins over the encoding's default. Only ordinal
             // scales get a value list here; other scale types return without adding values.
             ValueScaleType scaleType = axisOption?.scale?.type != null ? axisOption.scale.type.Value : _DimensionBuilder._getDefaultScaleType(encodingDefinition);
             if (scaleType != ValueScaleType.Ordinal)
                 return;

             var groups = new List<IQueryGroupByOption>();
             var aggregates = new List<IQueryAggregateOption>();

             // The three type checks are independent, so an encoding implementing several of these
             // interfaces adds one grouping per interface. When _excludeNulls is set, the grouping
             // carries a value filter.
             if (encodingDefinition is IAggregateValueEncodingDefinition aggregateValueDefinition)
             {
                 _FilterDefinition filter = aggregateValueDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                 groups.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(aggregateValueDefinition._fieldDefinition, aggregateValueDefinition._sortDefinition, filter, null), null));
             }

             if (encodingDefinition is IXyValueEncodingDefinition xYValueDefinition)
             {
                 _FilterDefinition filter = xYValueDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                 groups.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(xYValueDefinition._getDataFieldDefinition(), xYValueDefinition._sortDefinition, filter, null), null));
             }

             if (encodingDefinition is IXFieldEncodingDefinition xFieldDefinition)
             {
                 _FilterDefinition filter = xFieldDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                 groups.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(xFieldDefinition._getXDataFieldDefinition(), xFieldDefinition._sortDefinition, filter, null), null));
             }

             // Aggregates supply the text for dimension values, and the plot's filter options
             // restrict which rows reach the grouping.
             aggregates.push(this._buildDimensionTextQueryAggregateOptions().toArray());

             queryFilterOptions = new List<IQueryFilterOption>();
             queryFilterOptions.push(this._buildQueryFilterOptions().toArray());

             // Each group returned by the query becomes one dimension value. The group key is its
             // single key, and the group item is carried as its data.
             IQueryResult queryResult = dataSource._getDataSourceDefinition()._buildQuery(dataSource).filter(queryFilterOptions).aggregate(aggregates).groupBy(groups).query();
             var hashMap = new _Map<DataValueType, IDimensionValue>();
             foreach (IQueryGrouping group in queryResult.groups)
             {
                 _DimensionValue dimensionValue = new _DimensionValue(group.key, new List<DataValueType>() { group.key }, group.item);
                 if (hashMap._has(this._generateHashKey(dimensionValue._keys, dimensionValue.rawValue)) == false)
                 {
                     dimension._addValue(dimensionValue);
                     // The value is updated with the dimension's count right after adding, which
                     // gives a 1-based position: the third value added gets 3.
                     dimensionValue._updatevalue(dimension._dimensionValues().Count);
                 }
             }
         }


        protected List<IDimensionValue> _buildDimensionValues(List<ICategoryDataModel> groups)
        {
            List<IDimensionValue> result = new List<IDimensionValue>();
            
            // Only leaf categories, those without children, become values, in depth-first order,
            // so intermediate nodes of a nested category tree yield no entry.
            _TreeNodeUtility._traverseDFS<ICategoryDataModel>(groups, 
                (a, b) =>
                {
                    if (a._getChildren().Count == 0)
                    {
                        IDimensionValue dimensionValue = new _DimensionValue(a.key, a._getKeys(), a._aggregateValues);
                        result.push(dimensionValue);
                    }
                }, 0);
            return result;
        }

        protected DataValueType _generateHashKey(List<DataValueType> keys, DataValueType rawValue)
        {
            var texts = new List<DataValueType>();

            foreach (DataValueType key in keys)
            {
                if (key == null)
                {
                    texts.push(key);
                }
                else if (_DataValueTypeUtility._isDate(key))
                {
                    // Dates are replaced by their valueOf() result so that equal moments give
                    // equal key text whatever the instance.
                    texts.push(_DataValueTypeUtility._toDataValueTypeOrNull(key.valueOf()));
                }
                else
                {
                    texts.push(key);
                }
            }

            // Keys are joined with "*" and the raw value's text is appended directly: keys A and B
            // with raw value 5 give A*B5. A null raw value adds nothing.
            return (DataValueType)(texts.join("*") + (rawValue != null ? rawValue.toString() : ""));
        }

        protected void _excludeNullsFilterSeriesList(List<ICartesianSeriesData> seriesList)
        {
            foreach (ICartesianSeriesData seriesData in seriesList)
            {
                IDetailValue detailValue = seriesData._detailValue();
                // A series with no points is filtered out regardless of its null settings.
                if (seriesData._getCartesianPointsData().Count == 0)
                {
                    seriesData._filtered = true;
                }
                else if (detailValue != null && detailValue._definition()._excludeNulls && seriesData._isNulls())
                {
                    seriesData._filtered = true;

                    foreach (ICartesianPointData point in seriesData._getCartesianPointsData())
                    {
                        point._filtered = true;
                    }
                }
            }
        }
    }
}
