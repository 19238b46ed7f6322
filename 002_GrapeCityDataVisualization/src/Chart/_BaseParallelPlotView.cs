/*
 * Builds and draws a parallel-coordinate plot from one series view per data series, one axis view
 * per category value that has a dimension, and one dimension per category value. Dimensions come
 * from the plot's parallel value encodings. They are built lazily, cached until _layoutData clears
 * them, and while being built they take in every point's value. Layout refills _visualViews with
 * series views and then point views. _draw renders the axes, then copies, optionally sorts and
 * renders those views. That copy becomes the list hit testing scans from last to first, so the
 * view drawn on top answers first.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseParallelPlotView<TOwnerView, TDefinition, TData, TSeriesView> : _BasePlotView<TOwnerView, TDefinition, TData>, IParallelPlotView, IWithDefinition<TDefinition>
		where TOwnerView : class, IPlotListLayoutView
		where TDefinition : class, IParallelPlotDefinition
		where TData : class, IParallelPlotData
		where TSeriesView : class, IParallelSeriesView
	{
		List<IParallelAxisView1> _axisViews = new List<IParallelAxisView1>();
		/// <summary>
		/// After a draw this holds the render-order copy of the visual views; layout empties it, so
		/// hit testing falls back to _visualViews until the next draw.
		/// </summary>
		List<IModelView> _hitAxisTextViews = new List<IModelView>();
		/// <summary>
		/// Null means not built yet; _getDimensions rebuilds it on demand.
		/// </summary>
		List<IDimension> _dimensions;

		/// <summary>
		/// Refilled on each content layout, series views first and then point views.
		/// </summary>
		public List<IModelView> _visualViews { get; private set; }

		public bool _getSwapAxes() => _definition._getSwapAxes();

		/// <summary>
		/// Created once in the constructor; the shown code never rebuilds it on later layouts.
		/// </summary>
		protected readonly IReadOnlyList<TSeriesView> _seriesViews;

		/// <summary>
		/// override with concrete type.
		/// </summary>
		/// <param name="series"></param>
		/// <returns></returns>
		protected abstract TSeriesView _createSeriesView(IParallelSeriesData series);

		public _BaseParallelPlotView(TOwnerView ownerView, TDefinition definition, TData plotData)
			: base(ownerView, definition, plotData)
		{
			this._visualViews = new List<IModelView>();
            // This calls the abstract _createSeriesView from the base constructor, so an override
            // runs before the derived constructor body and cannot rely on state that body sets.
            this._seriesViews = this._createSeriesViews();
        }

		#region condition formatting

		protected override void _applyConditionFormattingRule(IConditionalFormattingRule rule)
		{
			// Rules of type "SeriesRule" go only to the series views; every other rule goes to the
			// base class.
			if (rule._option.type == "SeriesRule")
			{
				foreach (var seriesView in this._getParallelSeriesViews())
					seriesView._applyConditionFormattingRule(rule);
			}
			else
			{
				base._applyConditionFormattingRule(rule);
			}
		}

		protected override void _afterApplyConditionFormattingRules()
		{
			// Series views finish their formatting before the base class does.
			foreach (var seriesView in this._getParallelSeriesViews())
				seriesView._afterApplyConditionFormattingRules();

			base._afterApplyConditionFormattingRules();
		}

		#endregion
		#region layout methods

		protected override void _attachCoordinateSystem(List<IAxisOption> axisOptions)
		{
			var categoryValues = this._data._getCategoryValues();
			// Only Y-axis options are passed, and they are matched to category values by position.
			this._axisViews = this._createAxisViews(
				categoryValues,
				axisOptions.filter(a => a.type == AxisType.Y)
			);
		}

		public override void _layoutData()
		{
			// Dropping the cache makes the next _getDimensions call rebuild dimensions and point
			// values from current data.
			_dimensions = null;

			base._layoutData();
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutContent(render, rectangle, context);

			this._hitAxisTextViews.setLength(0);
			this._visualViews.setLength(0);
			// add to visual view for drawing
			this._layoutSeriesViews(render, rectangle, context);
			// Point views come after series views, so without a comparer they render above the
			// series and are hit first.
			foreach (var pointView in this._getPointViews())
				this._visualViews.push(((IModelView)(pointView)));

		}

		protected void _layoutSeriesViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			foreach (var seriesView in this._seriesViews) {
				this._visualViews.push(seriesView);
				seriesView._layout(render, rectangle, context);
			}
		}

		#endregion

		#region create axis view methods

		protected List<IParallelAxisView1> _createAxisViews(IReadOnlyList<IParallelCategoryValueModel> categoryValues, List<IAxisOption> axisOptions)
		{
			var axisViews = new List<IParallelAxisView1>();
			for (var i = 0; i < categoryValues.Count; i++)
			{
				// For example, with three category values and two Y options, the third axis gets a
				// default _AxisOption.
				var axisOption = i < axisOptions.Count ? axisOptions[i] : new _AxisOption();
				var categoryValue = categoryValues[i];
				var dimension = this._getCategoryDimension(categoryValue);
				// Can't find dimension
				if (dimension == null)
					continue;
				var view = this._createAxisView(categoryValue, axisOption, dimension);
				if (view != null)
					axisViews.push(view);
			}
			return axisViews;
		}

		protected virtual IParallelAxisView1 _createAxisView(
			IParallelCategoryValueModel categoryValue,
			IAxisOption option,
			IDimension dimension)
		{
			return new _ParallelAxisView(this, option, categoryValue, dimension);
		}

		#endregion

		#region #region create dimentions methods

		protected List<IDimension> _getDimensions()
		{
			if (this._dimensions == null)
			{
				var valueDefinitions = this._definition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
				// No any aggregation.
				if (valueDefinitions.Length <= 0)
					this._dimensions = new List<IDimension>();
				else
				{
					this._dimensions = this._createDimensions(
						valueDefinitions,
						this._data._getCategoryValues()
					);
					// This must run after _dimensions is assigned, because the points look up
					// dimensions through _getDimensions and would otherwise build again.
					this._appendPointValuesToDimenions();
				}
			}
			return this._dimensions;
		}

		protected IDimension _getCategoryDimension(IParallelCategoryValueModel categoryValue)
		{
			// Dimensions are created in category order, so the category's index selects its
			// dimension; an unknown category (index -1) or one past the end yields null.
			var index = this._data._getCategoryValues().indexOf(categoryValue);
			var dimensions = this._getDimensions();
			if (0 <= index && index < dimensions.Count)
				return dimensions[index];
			return null;
		}

		protected List<IDimension> _createDimensions(
			IReadOnlyList<IValueEncodingDefinition> valueDefinitions,
			IReadOnlyList<IParallelCategoryValueModel> categoryValues)
		{
			var dimensions = new List<IDimension>();
			var builder = new _DimensionBuilder();
			// Unlike _attachCoordinateSystem, only Y options bound to at least one plot count
			// here, and position i picks the option for category i.
			var axisOptions = this._definition._axisOptions.filter(a => a.type == AxisType.Y && (a.plots != null && a.plots.Count > 0));
			// Coordinate system.
			var coord = this._coordinateSystemView()._getCoordinateSystemDefinition();
			// coord can be ParallelCooridnateSystem for normal time.
			var defaultParaAxisOption = (coord as IParallelCoordinateSystemDefinition)?._getParallelAxisOption();

			// Create dimensions.
			for (var i = 0; i < categoryValues.Count; i++)
			{
				// Create dimension definition.
				var categoryValue = categoryValues[i];
				// Each category value must have a matching value encoding, or an AssertError is
				// thrown.
				var valueDef = _ParallelPlotUtility._findValueEncodingDefinition(valueDefinitions, categoryValue);
				if (valueDef == null)
					throw new AssertError(ErrorCode.dimentions_0, valueDef);

				// An aggregate encoding supplies its aggregate; any other encoding gets
				// default(Aggregate).
				var valueDefExcludeNulls = valueDef is IAggregateValueEncodingDefinition aggDef
					? aggDef._aggregate
					: default(Aggregate);

				var axisOption = i < axisOptions.Count
					? axisOptions[i]
					: defaultParaAxisOption;

				// IParallelValueEncodingDefinition convert to DataValueEncodingDefinition.
				var dataFieldDef = categoryValue._getValueDataFieldDefinition();
				var valueDataEncodingDef = new _AggregateValueEncodingDefinition(
					dataFieldDef,
					valueDefExcludeNulls,
					valueDef._excludeNulls,
					null,
					valueDef._sortDefinition
				);

				// Default data scale type implicitly is value.
				// Value dimentatin has extra scale option.
				var dimensionDef = builder.build(valueDataEncodingDef, axisOption, this._getParallelPlotDefinition());
				var dimentionDef = new _DimensionDefinition(
					valueDef, new List<IDataFieldDefinition> { dataFieldDef },
					dimensionDef._getDefinition()._getDefaultScaleType(), // Use default scale type of dimention definition. (user can't reset definition's default scale type in parallel plot)
					this._getParallelPlotDefinition()._getName()
				);

				// Create dimension.
				dimensions.push(new _Dimension(dimentionDef, categoryValue._getLabel()));
			}

			return dimensions;
		}

		protected void _appendPointValuesToDimenions()
		{
			// Each filtered point's value is pushed into the dimension of the point's category.
			foreach (var pointView in this._filterPointViews())
			{
				var point = (IParallelPointView)pointView;
				var value = point._getValue();
				var dim = this._getCategoryDimension(point._getCategoryValue());

				// A non-ordinal dimension takes the value itself; an ordinal one numbers its distinct values.
				if (dim._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
				{
					var v = value._value();
					if (v != null && !Functions.isNaN(v))
						dim._addValue(value);
					continue;
				}

				var dimValues = dim._dimensionValues();

				var find = false;
				foreach (var dimValue in dimValues)
				{
					// An ordinal value already seen takes the number of the matching dimension
					// value.
					if (_DataValueTypeUtility._equalsWith(dimValue.rawValue, value.rawValue))
					{
						value._updatevalue(dimValue._value());
						find = true;
						break;
					}
				}

				if (!find)
				{
					// Update value.
					value._updatevalue(dimValues.Count + 1);

					// Compatible with the latest data output.
					var newValue = new _DimensionValue(value.rawValue);
					newValue._updatevalue(value._value());

					dim._addValue(newValue);
				}
			}
		}

		#endregion

		#region create series views methods

		protected List<TSeriesView> _createSeriesViews()
		{
			var views = new List<TSeriesView>();
			foreach (var series in this._data._getSeriesList())
			{
				var view = this._createSeriesView(series);
				// Null results are dropped, so there can be fewer series views than data series.
				if (view != null)
					views.push(view);
			}
			return views;
		}

		#endregion

		#region others

		public override IHitTestResult? _hitTest(
			IPoint point,
			int currentZLevel,
			IPrediction<IHitTestResult>? prediction)
		{
			// A view on another z-level never reports a hit.
			if (this._zLevel != currentZLevel)
				return null;

			// Hit test axis name views first.
			var views = this._hitAxisTextViews.Count > 0 ? this._hitAxisTextViews : this._visualViews;

			// Loop visiual views,from last to first.
			for (var i = views.Count - 1; i >= 0; i--)
			{
				var view = views[i];
				var result = view._hitTest(point, currentZLevel, prediction);
				if (result != null)
					return result;
			}


			// If no visual view is hit, the base class test decides.
			return base._hitTest(point, currentZLevel, prediction);
		}

		#endregion

		public IParallelPlotDefinition _getParallelPlotDefinition() => (IParallelPlotDefinition) this._definition;

		public IParallelPlotData _getParallelPlotDataModel() => (IParallelPlotData) this._data;

		public List<IParallelAxisView1> _getAxisViews() => this._axisViews;

		public IReadOnlyList<IParallelSeriesView> _getParallelSeriesViews() => this._seriesViews;

		public override List<IPointView> _getPointViews()
		{
			List<IPointView> pointViews = new List<IPointView>();
			// Points are gathered in series order, then in each series' own traversal order.
			var callback = new ITraverseCallback<IPointView>(v =>
			{
				pointViews.push(v);
			});
			foreach (var seriesView in this._seriesViews)
				seriesView._traversePointView(callback);
			return pointViews;
		}

		public override bool _hasSelection()
		{
			foreach (var seriesView in this._seriesViews)
				if (((IViewWithHasSelection)seriesView)._hasSelection())
					return true;
			return false;
		}

		public override void _draw(IRender render, IRenderContext context)
		{
			// draw axes
			foreach (var parallelAxisView in this._getAxisViews())
				parallelAxisView._render(render, context);
			#region sort visual views

			// Sorting a copy keeps _visualViews in layout order; axes were drawn first, so they
			// sit beneath every visual view.
			var views = this._visualViews.slice();
			this._hitAxisTextViews = views;
			var comparer = this._definition._visualViewOrderComparer;
			if (comparer != null)
				views.sort((a, b) => comparer._compare(a, b));

			#endregion
			for (var i = 0; i < views.Count; i++)
				views[i]._render(render, context);
		}

		public override IQueryInterface? queryInterface(string name)
		{
			// Lookup by this class's name returns the view itself; other names go to the base.
			if (name == "_BaseParallelPlotView")
				return this;
			return base.queryInterface(name);
		}

		public List<IParallelSeriesModel> seriesList
		{
			get
			{
				// A new list is built on each read, and series whose conversion returns null are
				// left out.
				var coll = new List<IParallelSeriesModel>();
				foreach (var seriesView in this._seriesViews)
				{
					var result = _ParallelPlotViewModelUtility._toParallelSeriesModel(seriesView);
					if (result!=null)
						coll.push(result);
				}
				return coll;
			}
		}
	}
}
