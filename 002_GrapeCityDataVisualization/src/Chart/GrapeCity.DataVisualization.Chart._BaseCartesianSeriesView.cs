/*
 * Represents one series in a cartesian plot group. It builds point views from the series data
 * model, caches a matching series style and an identity hash, layers style options for drawing,
 * and decides whether two point views should be joined. Point views come from the subclass's
 * _createPointView, which _appendPointViews calls while filling the list it is given. _applyStyle
 * runs the default style, then color, then the data point styles, then selection and hover styles;
 * each later layer overrides the earlier ones. After construction this class sets _hashCode and
 * _seriesStyleOption lazily and never clears them.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseCartesianSeriesView<TDefinition, TOwnerView, TData, TPointView> : _BaseSeriesView<TDefinition, TOwnerView, TData, TPointView>, ICartesianSeriesView
		where TDefinition : class, ICartesianPlotDefinition
		where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
		where TData : class, ICartesianSeriesData
		where TPointView : class, ICartesianPointView
	{
		/// <summary>
		/// Cached result of _createIdentityContent; null means the hash has not been built yet.
		/// </summary>
		private string _hashCode;
		/// <summary>
		/// Only read and written through _getGradientColorScale and _setGradientColorScale; nothing
		/// else in this class uses it.
		/// </summary>
		private ILinearGradientColorScale _gradientColorScale;
		/// <summary>
		/// Filled lazily by _getSeriesStyleOption. If no option matches, it stays null and every
		/// later call searches again.
		/// </summary>
		private ISeriesStyleOption _seriesStyleOption;

		#region 前端原有代码
		/// <summary>
		/// May return null, and every caller here skips a null view. _appendPointViews also calls
		/// it with null data to make a placeholder for a category that has no point.
		/// </summary>
		protected abstract TPointView _createPointView(ICartesianPointData data);

		public _BaseCartesianSeriesView(TOwnerView ownerView, TData data) : base(ownerView, data)
		{
			this._hashCode = null;
			this._gradientColorScale = null;
			this._seriesStyleOption = null;
		}

		/// <summary>
		/// An option matches only when its valueField equals the y value definition's identifier
		/// and its key equals this series' detail key. The first match wins, and a clone of it is
		/// returned. The result is null when the list is null, the group has no y value definition,
		/// or the series has no detail value.
		/// </summary>
		protected ISeriesStyleOption _findSeriesStyle(List<ISeriesStyleOption> seriesStyleOptions)
		{
			if (seriesStyleOptions == null) { return null; }

			var coView = this._getCartesianGroupView();
			var coDataModel = coView._getCartesianGroupDataModel();

			var valueDefinition = coDataModel._yValueDefinition();
			var detailValue = this._getCartesianSeriesDataModel()._detailValue();
			if (valueDefinition != null && detailValue != null) {
				foreach (var seriesStyleOption in seriesStyleOptions) {
					if (seriesStyleOption != null) {
						if (valueDefinition._getIdentifier() == seriesStyleOption.valueField) {
							if (_OptionUtility._isDataEqualsConfigData(detailValue._key(), seriesStyleOption.key)) {
								return _SeriesStyleOptionCloneMarker._seriesStyleOptionCloneMarker._cloneOf(seriesStyleOption);
							}
						}
					}
				}
			}
			return null;
		}

		protected ICartesianPlotView _getCartesianPlotView()
		{
			return this._getCartesianGroupView()._getCartesianPlotView();
		}

		public bool _getSwapAxes()
		{
			return this._owner._getSwapAxes();
		}

		public AxisMode _getAxisMode()
		{
			return this._owner._getAxisMode();
		}

		public string _getIdentityContent()
		{
			return this._createIdentityContent();
		}

		public int _index()
		{
			return this._getCartesianSeriesDataModel()._index();
		}

		/// <summary>
		/// A symbols setting on the matched series style overrides the plot view's setting.
		/// </summary>
		public bool _getShowSymbol()
		{
			var seriesStyle = this._getSeriesStyleOption();
			if (seriesStyle != null && seriesStyle.symbols.HasValue) {
				return seriesStyle.symbols.Value;
			}

			return this._getCartesianPlotView()._getShowSymbol();
		}

		/// <summary>
		/// Unlike _getShowSymbol, this starts from the plot config option and can return null when
		/// neither it nor the series style sets symbols.
		/// </summary>
		public bool? _symbols()
		{
			bool? symbols = this._getDefinition()._plotConfigOption.symbols;
			var style = this._seriesStyle();
			if (style != null && style.symbols != null) {
				symbols = style.symbols;
			}
			return symbols;
		}

		public ISeriesStyleOption _seriesStyle()
		{
			return this._getSeriesStyleOption();
		}

		public IDataPointStyleOption _internalStyle()
		{
			return this._getInternalSeriesStyleOption();
		}

		public bool _hasSelectedPointView()
		{
			foreach (var pointView in this._getPointViews()) {
				if (pointView._isSelected()) {
					return true;
				}
			}
			return false;
		}

		public ILinearGradientColorScale _getGradientColorScale()
		{
			return this._gradientColorScale;
		}

		public void _setGradientColorScale(ILinearGradientColorScale value)
		{
			this._gradientColorScale = value;
		}

		/// <summary>
		/// The series style list comes from the plot config option. The lookup runs on each call
		/// only until a match is found and cached.
		/// </summary>
		public override ISeriesStyleOption _getSeriesStyleOption()
		{
			if (this._seriesStyleOption == null) {
				this._seriesStyleOption = this._findSeriesStyle(this._getDefinition()._plotConfigOption.seriesStyles);
			}
			return this._seriesStyleOption;
		}

		/// <summary>
		/// Builds the content from these parts in order: the mirror dimension key (mirror groups
		/// only), the detail, the x identifier when x is a dimension encoding, and the y identifier
		/// plus the aggregate's string form for aggregate or range values. The content is then
		/// hashed. For example, detail "A", x id "Month" and y id "Sales" give "AMonthSales" plus
		/// any aggregate text. The hash is cached, so later changes to these parts are not
		/// reflected.
		/// </summary>
		protected override string _createIdentityContent()
		{
			if (this._hashCode != null) {
				return this._hashCode;
			}

			var dataModel = this._getCartesianSeriesDataModel();
			var content = "";

			//detail
			if (this._getCartesianGroupView() != null) {
				var coDataModel = this._getCartesianGroupView()._getCartesianGroupDataModel();

				if (coDataModel is ICartesianMirrorGroupData) {
					var coMirrorDataModel = coDataModel as ICartesianMirrorGroupData;
					content += coMirrorDataModel._mirrorDimension()._key();
				}
			}

			content += dataModel._detail();

			//x
			if (dataModel._getCartesianGroupData()._x() != null) {
				var xEncodingDefinition = dataModel._getCartesianGroupData()._xEncodingDefinition();

				if (xEncodingDefinition is IDimensionEncodingDefinition) {
					var xDefinition = xEncodingDefinition as IDimensionEncodingDefinition;
					content += xDefinition._getIdentifier();
				}
			}

			//y
			var yDefinition = dataModel._getCartesianGroupData()._yValueDefinition();
			content += yDefinition._getIdentifier();
			if (yDefinition is IAggregateValueEncodingDefinition) {
				Aggregate? aggregate = (yDefinition as IAggregateValueEncodingDefinition)._aggregate;
				if (aggregate.HasValue) {
					content += _EnumUtility._toStringFromAggregate(aggregate.Value);
				}
			}
			else if (yDefinition is IRangeValueEncodingDefinition) {
				Aggregate? aggregate = (yDefinition as IRangeValueEncodingDefinition)._aggregate;
				if (aggregate.HasValue) {
					content += _EnumUtility._toStringFromAggregate(aggregate.Value);
				}
			}
			this._hashCode = _Utility._hashCode(content ?? "");
			return this._hashCode;
		}

		/// <summary>
		/// The first path applies only to a category plot with an ordinal x, a non-ordinal y and
		/// nulls shown as Connected. It walks every x category and uses a point only when its x
		/// equals the current category; otherwise it inserts a placeholder. For categories [Jan,
		/// Feb, Mar] and points [Jan, Mar], the result is Jan, placeholder(Feb), Mar. Points must
		/// come in category order: a point that does not match stops the walk, and every later
		/// category gets a placeholder.
		/// </summary>
		protected override void _appendPointViews(List<TPointView> pointViews, TData dataModel)
		{
			var cpView = this._getCartesianPlotView();
			var cpDataModel = cpView._getCartesianPlotDataModel();

			var xDimension = dataModel._getCartesianGroupData()._x();
			var yDimension = dataModel._getCartesianGroupData()._y();

			var showNulls = cpView._showNulls();
			//默认坐标轴为category类型，且y维度非category类型
			if (cpDataModel is ICartesianCategoryPlotData &&
				xDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal &&
				yDimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal &&
				showNulls == ShowNulls.Connected) {

				//for line series
				var xGroups = dataModel._getCartesianGroupData()._x()._dimensionValues();
				var pointDatas = dataModel._getCartesianPointsData();
				int xIndex = 0;//for pointDatas
				int pointDataIndex = 0;//for xGroup
				for (; pointDataIndex < xGroups.Count; pointDataIndex += 1) {
					var pointData = xIndex < pointDatas.Count ? pointDatas[xIndex] : null;
					if (pointData != null && _DimensionValueEqualityComparer._dimensionValueEqualityComparer._equalsWith(pointData._xValue(), xGroups[pointDataIndex])) {
						var pointView = this._createPointView(pointData);
						xIndex += 1;
						// The point has already been consumed through xIndex, so a null view drops
						// that category with no placeholder.
						if (pointView == null) {
							continue;
						}
						ArrayExtension.push(pointViews, pointView);
						continue;
					}

					//插入null
					var nullPointView = this._createPointView(null);
					if (nullPointView != null) {
						ArrayExtension.push(pointViews, nullPointView);
						nullPointView._setXDimensionValue(xGroups[pointDataIndex]);
					}
				}
				return;
			}

			//其他情况
			//to line series shape of XYSeriesModel 
			foreach (var pointData in dataModel._getCartesianPointsData()) {
				var pointView = this._createPointView(pointData);
				if (pointView != null) {
					ArrayExtension.push(pointViews, pointView);
				}
			}
		}

		public override IPlotView _getPlotView()
		{
			return this._owner._getCartesianPlotView();
		}

		/// <summary>
		/// Both axis properties come from the owning group view, not from this series.
		/// </summary>
		public IAxisModel axisX { get { return this._owner._xAxisView(); } }

		public IAxisModel axisY { get { return this._owner._yAxisView(); } }

		public string valueDefinition { get { return this._getCartesianSeriesDataModel()._getCartesianGroupData()._yValueDefinition()._getIdentifier(); } }

		/// <summary>
		/// Returns null when the series has no detail value.
		/// </summary>
		public DataValueType detail
		{
			get
			{
				var detailValue = this._getCartesianSeriesDataModel()._detailValue();
				if (detailValue != null) {
					return detailValue._key();
				}
				return null;
			}
		}

		/// <summary>
		/// The style model wraps the matched series style, which may be null.
		/// </summary>
		protected override _DataPointStyleOptionModel _createStyleModel()
		{
			return new _DataPointStyleOptionModel(this._getSeriesStyleOption());
		}

		/// <summary>
		/// Stores a clone of the rectangle, then lays out only viewport point views, meaning those
		/// that are neither filtered nor scale-filtered out.
		/// </summary>
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			this._updateRectangle(rectangle.clone());

			foreach (var pv in this._viewportPointViews()) {
				pv._layout(render, context);
			}
		}

		protected IStyle _defaultStyle()
		{
			return _ViewUtility._defaultStyle();
		}

		protected virtual void _applyColor(IStyle style) { }

		/// <summary>
		/// Style layers apply in this order, with later ones winning: the dv config style, the plot
		/// style, the matched series style, then the internal series style.
		/// </summary>
		protected virtual void _applyDataPointStyle(IStyle style, IRenderContext context)
		{
			var plotDefinition = this._getDefinition();

			_OptionUtility._applyStyleOption(style, plotDefinition._getDvConfigOption().style);
			_OptionUtility._applyDataPointStyleOption(style, plotDefinition._plotConfigOption.style);
			_OptionUtility._applyDataPointStyleOption(style, this._getSeriesStyleOption());
			_OptionUtility._applyDataPointStyleOption(style, this._getInternalSeriesStyleOption());
		}

		/// <summary>
		/// Selection styling applies only when the plot area has a selection. Selected series get
		/// the dv, plot, context API and internal selected styles; the others get the unselected
		/// ones. The hover style comes last, so it overrides either set.
		/// </summary>
		protected void _applyDataPointStyleContext(IStyle style, IRenderContext context)
		{
			if (this._hasSelectionInPlotArea()) {

				if (this._isSelected()) {
					_OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._getDvConfigOption().selectedStyle);
					_OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.selectedStyle);
					if (context.apiSelectedStyle != null) {
						_OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
					}
					_OptionUtility._applyDataPointStyleOption(style, this._internalSelectedStyle());
				}
				else {
					_OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._getDvConfigOption().unselectedStyle);
					_OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.unselectedStyle);
					_OptionUtility._applyDataPointStyleOption(style, this._internalUnselectedStyle());
				}
			}
			if (this._isHover()) {
				_OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.hoverStyle);
			}
		}

		/// <summary>
		/// Order matters: each step overwrites style values set by the steps before it.
		/// </summary>
		protected void _applyStyle(IStyle style, IRenderContext context)
		{
			_StyleUtility._applyStyle(style, this._defaultStyle());
	
			this._applyColor(style);
			this._applyDataPointStyle(style, context);
			this._applyDataPointStyleContext(style, context);
		}

		public List<ICartesianPointView> _filterPointViews()
		{
			var pointViews = this._getCartesianPointViews();
			return ArrayExtension.filter<ICartesianPointView>(pointViews, a => !a._isFiltered());
		}

		/// <summary>
		/// Keeps the views left after _filterPointViews, minus those whose data scale filter type
		/// is FilterOut.
		/// </summary>
		public List<ICartesianPointView> _viewportPointViews()
		{
			var pointViews = this._filterPointViews();
			return ArrayExtension.filter<ICartesianPointView>(pointViews, a => a._dataScaleFilteredType != _DataScaleFilteredType.FilterOut);
		}

		/// <summary>
		/// An empty viewport returns true. Otherwise it checks whether the last viewport view
		/// connects back to the first, because the last view is passed as the first argument.
		/// </summary>
		public bool _canAppendPointView()
		{
			var pointViews = this._viewportPointViews();
			if (pointViews.Count <= 0) {
				return true;
			}

			var pointView = pointViews[0];
			var nextPointView = pointViews[pointViews.Count - 1];

			return this._getConnectedStatus(nextPointView, pointView);
		}

		/// <summary>
		/// On a category plot with an ordinal x scale, it finds each x value's category rank,
		/// taking the last match. It returns false if either rank or either point index is missing,
		/// or if either end is scale-filtered out. The same point gives true. Points adjacent by
		/// index, with a wrap from last to first, and also adjacent by category give true.
		/// Otherwise the points between them decide the result. Other plots use only point index
		/// adjacency.
		/// </summary>
		public bool _getConnectedStatus(ICartesianPointView pointView, ICartesianPointView nextPointView)
		{
			var pvsOption = this._owner._getCartesianPlotView();

			var pvsDataModel = pvsOption._getCartesianPlotDataModel();

			var showNulls = pvsOption._showNulls();
			var showNaNs = pvsOption._showNaNs();

			if (pvsDataModel is ICartesianCategoryPlotData && pvsOption._xAxisView()._scaleModel._scale is IOrdinalAxisScale) {
				var categoryPlotDataModel = pvsDataModel as ICartesianCategoryPlotData;
				var categoryCount = this._owner._getCartesianGroupDataModel()._x()._dimensionValues().Count;

				double? index1 = null;
				double? index2 = null;

				var xValue1 = pointView._getXValue();
				var xValue2 = nextPointView._getXValue();

				for (int rank = 0; rank < categoryPlotDataModel.categoryModels.Count; rank += 1) {
					var model = categoryPlotDataModel.categoryModels[rank];

					if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(model.key, xValue1)) {
						index1 = rank;
					}
					if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(model.key, xValue2)) {
						index2 = rank;
					}
				}

				var index1zero = pointView._index();
				var index2zero = nextPointView._index();
				var count = this._getPointViews().Count;

				if (index1zero >= 0 && index2zero >= 0) {
					if (index1 != null && index2 != null) {
						var value1 = index1.Value;
						var value2 = index2.Value;

						if (pointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut || nextPointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut) {
							return false;
						}

						if (index1zero == index2zero) {
							return true;
						}
						if (index1zero + 1 == index2zero || (index1zero == count - 1 && index2zero == 0)) {
							if (value1 + 1 == value2 || (value1 == categoryCount - 1 && value2 == 0)) {
								return true;
							}
						}

						//获取result列表，不计算init和last中的数据
						var result = new List<int>();
						// Collects the point indexes strictly between the two, wrapping past the
						// end. For example, 2 to 5 gives [3,4], and 5 to 1 with 7 views gives
						// [6,0].
						if (index1zero <= index2zero) {
							for (int j = index1zero + 1; j < index2zero; j += 1) {
								ArrayExtension.push(result, j);
							}
						}
						else {
							for (int k = index1zero + 1; k < this._getPointViews().Count; k += 1) {
								ArrayExtension.push(result, k);
							}
							for (int m = 0; m < index2zero; m += 1) {
								ArrayExtension.push(result, m);
							}
						}

						if (result.Count > 0) {
							// Any scale-filtered-out view in between connects the pair at once. A
							// null or NaN value, or a null or NaN previous on non-range views,
							// breaks the pair only when that kind of value is set to Gaps.
							foreach (var result0 in result) {
								var value = this._getPointViews()[result0];
								if (value._dataScaleFilteredType == _DataScaleFilteredType.FilterOut) {
									return true;
								}

								if (value._getDisplayValue() != null && value._getDisplayValue().value == null && showNulls == ShowNulls.Gaps) {
									return false;
								}
								if (Functions.isNaN(value._getDisplayValue().value) && showNaNs == ShowNulls.Gaps) {
									return false;
								}

								if (!value._isRangePointView()) {
									if (value._getDisplayValue().previous == null && showNulls == ShowNulls.Gaps) {
										return false;
									}
									if (Functions.isNaN(value._getDisplayValue().previous) && showNaNs == ShowNulls.Gaps) {
										return false;
									}
								}
							}

							// A count mismatch means categories are missing among the points. For
							// example, ranks 1 and 4 expect 2 points between; finding 1 means a
							// gap, which joins the pair under Connected and breaks it under Gaps.
							if (result.Count != value2 - value1 - 1) {
								if (showNulls == ShowNulls.Connected) {
									return true;
								}
								if (showNulls == ShowNulls.Gaps) {
									return false;
								}
							}
							return true;
						}
						else {
							// The points are not adjacent by category but have no point views
							// between them, so the showNulls mode alone decides.
							if (showNulls == ShowNulls.Connected) {
								return true;
							}
							if (showNulls == ShowNulls.Gaps) {
								return false;
							}
							return true;
						}
					}
				}
				return false;
			}

			// For non-category plots, the same checks as above run without category ranks.
			var pointIndex = pointView._index();
			var nextPointIndex = nextPointView._index();

			if (pointIndex < 0 || nextPointIndex < 0) {
				return false;
			}


			if (pointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut || nextPointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut) {
				return false;
			}

			// Wrapping from the last view to the first view counts as adjacent.
			if (pointIndex + 1 == nextPointIndex || (pointIndex == this._getPointViews().Count - 1 && nextPointIndex == 0)) {
				return true;
			}

			var pointIndexes = new List<int>();
			if (pointIndex <= nextPointIndex) {
				for (int i = pointIndex + 1; i < nextPointIndex; i += 1) {
					ArrayExtension.push(pointIndexes, i);
				}
			}
			else {
				for (int j = pointIndex + 1; j < this._getPointViews().Count; j += 1) {
					ArrayExtension.push(pointIndexes, j);
				}
				for (int k = 0; k < nextPointIndex; k += 1) {
					ArrayExtension.push(pointIndexes, k);
				}
			}

			foreach (var result0 in pointIndexes) {
				var value = this._getPointViews()[result0];
				if (value._dataScaleFilteredType == _DataScaleFilteredType.FilterOut) {
					return true;
				}

				if (value._getDisplayValue() != null && value._getDisplayValue().value == null && showNulls == ShowNulls.Gaps) {
					return false;
				}
				if (Functions.isNaN(value._getDisplayValue().value) && showNaNs == ShowNulls.Gaps) {
					return false;
				}

				if (!value._isRangePointView()) {
					if (value._getDisplayValue().previous == null && showNulls == ShowNulls.Gaps) {
						return false;
					}
					if (Functions.isNaN(value._getDisplayValue().previous) && showNaNs == ShowNulls.Gaps) {
						return false;
					}
				}
			}

			return true;

		}

		public override IDetailValue _getDetailValue() { return this._data._detailValue(); }

		/// <summary>
		/// A filtered series is hidden whatever the base class decides.
		/// </summary>
		public override bool _isVisible()
		{
			if (this._isFiltered()) {
				return false;
			}
			return base._isVisible();
		}

		public ICartesianSeriesData _getCartesianSeriesDataModel() { return this._data; }

		public ICartesianGroupView _getCartesianGroupView() { return this._owner; }

		public List<ICartesianPointView> _getCartesianPointViews()
		{
			return ArrayExtension.asArray<ICartesianPointView>(this._getPointViews());
		}

		public bool _hasSelection()
		{
			foreach (var pointView in this._getPointViews()) {
				if (pointView._isSelected()) {
					return true;
				}
			}
			return false;
		}

		public void _traverseCartesianPointView<TContext>(ITraverseCallbackWithContext<ICartesianPointView, TContext> callback, TContext context) where TContext : ITraverseContext
		{
			_TraverseUtility._traverseArrayWithTraverseContext<ICartesianPointView, TPointView, TContext>(callback, this._getPointViews(), context, false);
		}

		/// <summary>
		/// Lookup by the interface's name string; any other name falls through to the base class.
		/// </summary>
		public override IQueryInterface queryInterface(string name)
		{
			if (name == "ICartesianSeriesView") {
				return this;
			}

			return base.queryInterface(name);
		}
		#endregion


	}
}
