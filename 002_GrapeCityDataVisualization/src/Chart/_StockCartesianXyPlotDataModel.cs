/*
 * Turns stock (HLOC) data into cartesian point data. X and Y dimensions are first requested from a
 * _StockDimensionBuilder, using the first axis option of the matching type, and the base cartesian
 * model is used only when that builder returns null. For each group, points are made by running
 * one query that selects the X field, whichever of the high, low, open and close fields are
 * defined, and the detail field. Each returned row becomes a _StockValuePointDataModel with a
 * single Y value, chosen by the definition's type. That point is pushed to its group, to the
 * matching series when one is found, and to the returned list.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _StockCartesianXyPlotDataModel<TDefinition> : _CartesianXyPlotDataModel<TDefinition> where TDefinition : class, ICartesianPlotDefinition
	{
		public _StockCartesianXyPlotDataModel(TDefinition definition, IDataSource dataSource)
			: base(definition, dataSource)
		{
		}

		protected override IDimension _createXDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
		{
			var _dimensionBuilder = new _StockDimensionBuilder();

			// Only the first X axis option is used; if there is none, the builder receives null.
			var _xAxisOptions = _definition._axisOptions.filter(_ => _.type == AxisType.X);
			var _xAxisOption = _xAxisOptions.Count > 0 ? _xAxisOptions.get(0) : null;
			var _xDimension = _dimensionBuilder.build(encodingDefinition, _xAxisOption, _definition);

			// A null result means the stock builder does not handle this encoding, so the base
			// model builds the dimension from the data source.
			if (_xDimension != null) return _xDimension;

			return base._createXDimension(encodingDefinition, dataSource);
		}

		/// <summary>
		/// Same path as the X dimension, using Y axis options: the stock builder first, then the
		/// base model when the builder yields null.
		/// </summary>
		protected override IDimension _createYDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
		{
			var _dimensionBuilder = new _StockDimensionBuilder();

			var _yAxisOptions = _definition._axisOptions.filter(_ => _.type == AxisType.Y);
			var _yAxisOption = _yAxisOptions.Count > 0 ? _yAxisOptions.get(0) : null;
			var _yDimension = _dimensionBuilder.build(encodingDefinition, _yAxisOption, _definition);

			if (_yDimension != null) return _yDimension;

			return base._createYDimension(encodingDefinition, dataSource);
		}
		/// <summary>
		/// The returned list holds the points of all groups in query order, and the same point
		/// objects are also pushed into the groups' and series' point lists. The method returns
		/// null if the definition type is not one of the three handled Y value types.
		/// </summary>
		protected override System.Collections.Generic.List<ICartesianPointData> _createPoints(System.Collections.Generic.List<ICartesianGroupData> groups)
		{
			IDetailValue _detailValue = null;
			ICartesianSeriesData _seriesData = default;
			// _detailValue and _seriesData live outside the loops; with no detail encoding,
			// _detailValue stays null for every point.
			var _detailEncodingDefinition = _getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
			var _stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _pluginCollection);
			var _cartesianPointDatas = new System.Collections.Generic.List<ICartesianPointData>();
			foreach (var _groupData in groups)
			{
				var _cartesianXDimension = _groupData._x();
				var _cartesianYDimension = _groupData._y();
				// Indexes the group's series by detail key so each query row can find its series.
				// A series without a detail value is not indexed, and a later series with the same
				// key replaces an earlier one.
				var _detailkeyValueMap = new _Map<DataValueType, ICartesianSeriesData>();
				foreach (var _cartesianSeriesListData in _groupData._getCartesianSeriesListData())
				{
					if (_cartesianSeriesListData._detailValue() != null)
					{
						_detailkeyValueMap._set(_cartesianSeriesListData._detailValue()._key(), _cartesianSeriesListData);
					}
				}
				var _xValueMap = new _Map<DataValueType, IDimensionValue>();

				// For an ordinal X scale this map stays empty, so every point gets a new
				// _DimensionValue built from its raw value.
				if (_cartesianXDimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
				{
					foreach (var _xValue in _cartesianXDimension._dimensionValues())
					{
						_xValueMap._set(_xValue.rawValue, _xValue);
					}
				}

				var _yValueMap = new _Map<DataValueType, IDimensionValue>();
				if (_cartesianYDimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
				{
					foreach (var _yValue in _cartesianYDimension._dimensionValues())
					{
						_yValueMap._set(_yValue.rawValue, _yValue);
					}
				}
				// Both encodings must have these stock-specific types; otherwise the group
				// produces no points.
				var _xEncodingDefinition = _groupData._xEncodingDefinition() is IXFieldEncodingDefinition ? _groupData._xEncodingDefinition() as IXFieldEncodingDefinition : null;
				var _yEncodingDefinition = _groupData._yValueDefinition() is IHlocStockValueEncodingDefinition ? _groupData._yValueDefinition() as IHlocStockValueEncodingDefinition : null;
				var _queryFilterOptions = new System.Collections.Generic.List<IQueryFilterOption>();
				var _querySelectOptions = new System.Collections.Generic.List<IQuerySelectOption>();
				var _queryAggregateOptions = new System.Collections.Generic.List<IQueryAggregateOption>();
				var _query = _dataSource._getDataSourceDefinition()._buildQuery(_dataSource);

				if (_xEncodingDefinition != null && _yEncodingDefinition != null)
				{
					var _highFieldDefinition = _yEncodingDefinition._highFieldDefinition;
					var _lowFieldDefinition = _yEncodingDefinition._lowFieldDefinition;
					var _openFieldDefinition = _yEncodingDefinition._openFieldDefinition;
					var _closeFieldDefinition = _yEncodingDefinition._closeFieldDefinition;

					// The X field is always selected. Each price field, and the detail field, is
					// added only when defined, so an undefined price is read back as null below.
					_querySelectOptions.push(_buildQuerySelectOption(_xEncodingDefinition._getXDataFieldDefinition()));

					if (_highFieldDefinition != null)
					{
						_querySelectOptions.push(_buildQuerySelectOption(_highFieldDefinition));
					}

					if (_lowFieldDefinition != null)
					{
						_querySelectOptions.push(_buildQuerySelectOption(_lowFieldDefinition));
					}

					if (_openFieldDefinition != null)
					{
						_querySelectOptions.push(_buildQuerySelectOption(_openFieldDefinition));
					}

					if (_closeFieldDefinition != null)
					{
						_querySelectOptions.push(_buildQuerySelectOption(_closeFieldDefinition));
					}

					if (_detailEncodingDefinition != null)
					{
						_querySelectOptions.push(_buildQuerySelectOption(_detailEncodingDefinition._dataFieldDefinition));
					}


					if (_xEncodingDefinition._excludeNulls == true)
					{
						_queryFilterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter,

							new System.Collections.Generic.List<IDataFieldDefinition>() { _xEncodingDefinition._getXDataFieldDefinition() }));
					}

					// Null exclusion for Y uses one value filter over all defined price fields
					// together.
					if (_yEncodingDefinition._excludeNulls == true)
					{
						var _yDataFields = new System.Collections.Generic.List<IDataFieldDefinition>();
						if (_highFieldDefinition != null)
						{
							_yDataFields.push(_highFieldDefinition);
						}

						if (_lowFieldDefinition != null)
						{
							_yDataFields.push(_lowFieldDefinition);
						}

						if (_openFieldDefinition != null)
						{
							_yDataFields.push(_openFieldDefinition);
						}

						if (_closeFieldDefinition != null)
						{
							_yDataFields.push(_closeFieldDefinition);
						}

						_queryFilterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter, _yDataFields));

					}

					// A filter attached to the Y encoding is added with an empty field list.
					if (_yEncodingDefinition._filterDefinition != null)
					{
						_queryFilterOptions.push(new _QueryFilterOption(_yEncodingDefinition._filterDefinition,

							new System.Collections.Generic.List<IDataFieldDefinition>()));
					}

					// Legend aggregates are always added; extend, tooltip and data label
					// aggregates and the extra filters are added only when their flag is exactly
					// true.
					_queryAggregateOptions.push(this._buildLegendQueryAggregateOptions().toArray());

					if (this._isBuildExtends == true)
					{
						_queryAggregateOptions.push(_buildExtendQueryAggregateOptions().toArray()); ;
					}

					if (this._isEnableTooltips == true)
					{
						_queryAggregateOptions.push(_buildTooltipQueryAggregateOptions().toArray());
					}

					if (this._isEnableFilter == true)
					{
						_queryFilterOptions.push(_buildQueryFilterOptions().toArray());
					}

					if (this._isEnableDataLabels == true)
					{
						_queryAggregateOptions.push(_buildDataLabelQueryAggregateOptions().toArray());
					}
					foreach (var _item in _query.filter(_queryFilterOptions).select(_querySelectOptions).aggregate(_queryAggregateOptions).query().items)
					{
						// Rows with zero data slices are skipped and produce no point.
						if (_item._dataSlices._getLength() <= 0)
						{
							continue;
						}

						var _xRawValue = _item.item._get(_xEncodingDefinition._getXDataFieldDefinition()._getDataField()._getName());
						// For a non-ordinal X, the dimension value with the same raw value is
						// reused; a raw value not found in the dimension gets a new value.
						var _xValue = _xValueMap._get(_xRawValue);
						if (_xValue == null)
						{
							_xValue =
								new _DimensionValue(_xRawValue);
						}

						var _yValues = new System.Collections.Generic.List<IDimensionValue>();

						// Each price is read by its field's name, or is null when that field is
						// not defined.
						var _hlocTooltipRawValue = _highFieldDefinition != null ? _item.item._get(_highFieldDefinition._getDataField()._getName()) : null;
						var _hlocLegendRawValue = _lowFieldDefinition != null ? _item.item._get(_lowFieldDefinition._getDataField()._getName()) : null;
						var _hlocOpenRawValue = _openFieldDefinition != null ? _item.item._get(_openFieldDefinition._getDataField()._getName()) : null;
						var _hlocCloseRawValue = _closeFieldDefinition != null ? _item.item._get(_closeFieldDefinition._getDataField()._getName()) : null;

						// One Y value per point: YValue takes the close field, YStartValue the low
						// field and YEndValue the high field. For example, with the type
						// YStartValue and a row whose low is 12, the point's only Y value is 12.
						switch (_definition.type)
						{
							case _CartesianYPlotValueType.YValue:
								_yValues.push(
									new _DimensionValue(_hlocCloseRawValue));
								break;
							case _CartesianYPlotValueType.YStartValue:
								_yValues.push(
									new _DimensionValue(_hlocLegendRawValue));
								break;
							case _CartesianYPlotValueType.YEndValue:
								_yValues.push(
									new _DimensionValue(_hlocTooltipRawValue));
								break;
							// Any other type returns null from the whole method; points already
							// pushed into group and series lists remain there.
							default:
								return null;
						}

						// With a detail encoding, the row's detail value selects its series by
						// key. If no series has that key, _seriesData is null and the point goes
						// only to the group and result lists.
						if (_detailEncodingDefinition != null)
						{
							_detailValue =
								new _DetailValue(_detailEncodingDefinition, _item.item._get(_detailEncodingDefinition._dataFieldDefinition._getDataField()._getName()));
							_seriesData = _detailkeyValueMap._get(_detailValue._key());
						}
						else
						{
							// Without a detail encoding, every point goes to the group's first
							// series.
							_seriesData = _groupData._getCartesianSeriesListData()._get(0);
						}

						// Besides the X and Y values, the point carries the row's data slices, the
						// raw row, the shared string formatting and the row's extend values.
						var _cartesianPointData = new _StockValuePointDataModel<ICartesianGroupData>(_groupData, _item._dataSlices, _xValue,
							_yValues, _detailValue, _stringFormating, _getExtendValues(_item.item), _item.item);

						if (_seriesData != null)
						{
							_seriesData._getCartesianPointsData().push(_cartesianPointData);
						}

						_cartesianPointDatas.push(_cartesianPointData);
						_groupData._getCartesianPointsData().push(_cartesianPointData);
					}
				}

			}


			return _cartesianPointDatas;
		}
	}
}
