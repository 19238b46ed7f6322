/*
 * Abstract base for parallel-coordinates plot views. It makes a series view for each data series
 * when constructed. It makes axis views when the coordinate system is attached. It collects series
 * and point views into one visual list for drawing and hit testing. Dimensions are built lazily
 * from a single value encoding and cached until _layoutData clears them, then filled with point
 * values; on category-scaled dimensions each distinct raw value gets a 1-based ordinal. Drawing
 * sorts a copy of the visual list with an optional comparer and keeps that order, so hit testing
 * walks the views top-down in the order they were painted.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.Funcs;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseParallelPlotView<TOwnerView, TSeriesView, TPlotDefinition, TPlotDataModel>
        : _BasePlotView<TOwnerView, TPlotDefinition, TPlotDataModel, IParallelPointView>, IParallelPlotView
        where TOwnerView : IPlotListLayoutView
        where TSeriesView : IParallelSeriesView
        where TPlotDefinition : IParallelPlotDefinition
        where TPlotDataModel : IParallelPlotData
    {
        /// <summary>
        /// Replaced on each _attachCoordinateSystem call; a category value with no dimension or no
        /// axis view is skipped, so positions here can differ from category positions.
        /// </summary>
        private List<IParallelAxisView1> _axisViews;
        /// <summary>
        /// Holds the order used by the last _draw; emptied on each layout, so hit tests fall back
        /// to _visualViews until the next draw.
        /// </summary>
        private List<IView> _reorderVisualViews;
        /// <summary>
        /// Null means not yet built; entry i belongs to category value i of the data model.
        /// </summary>
        private List<IDimension> _dimensions;
        protected readonly List<TSeriesView> _seriesViews;

        #region construct

        /// <summary>
        /// Returning null leaves that series out of _seriesViews. It is called from the base
        /// constructor chain, before a derived constructor body runs, so an override cannot rely on
        /// fields that body sets.
        /// </summary>
        protected abstract TSeriesView _createSeriesView(IParallelSeriesData series);

        /// <summary>
        /// _visualViews is created here rather than by an initializer, because it is a property
        /// with a private setter.
        /// </summary>
        public _BaseParallelPlotView(TOwnerView layoutView, TPlotDefinition definition, TPlotDataModel plotData) : base(layoutView, definition, plotData)
        {
            _visualViews = new List<IView>();
            _axisViews = new List<IParallelAxisView1>();
            _reorderVisualViews = new List<IView>();

            _seriesViews = _createSeriesViews();
        }

        /// <summary>
        /// Builds views in data-model series order, dropping any series for which the factory
        /// returns null.
        /// </summary>
        protected List<TSeriesView> _createSeriesViews()
        {
            var seriesViews = new List<TSeriesView>();
            var seriesList = this._dataModel._getSeriesList();
            for (var i = 0; i < seriesList.Length; i++)
            {
                var seriesView = this._createSeriesView(seriesList[i]);
                if (seriesView != null)
                    seriesViews.push(seriesView);
            }
            return seriesViews;
        }

        #endregion

        #region ConditionFormatting

        /// <summary>
        /// Divergent rules are applied per series view and never reach the base implementation;
        /// every other rule type goes only to the base.
        /// </summary>
        protected override void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            if (rule._option.type == ConditionalFormattingOptions.divergent)
            {
                var seriesViews = _getParallelSeriesViews();
                for (var i = 0; i < seriesViews.Length; i++)
                {
                    var seriesView = seriesViews[i] as IParallelSeriesView;
                    seriesView._applyConditionFormattingRule(rule);
                }
            }
            else
            {
                base._applyConditionFormattingRule(rule);
            }
        }

        /// <summary>
        /// Series views finish their formatting before the base hook runs.
        /// </summary>
        protected override void _afterApplyConditionFormattingRules()
        {
            var seriesViews = _getParallelSeriesViews();
            for (var i = 0; i < seriesViews.Length; i++)
            {
                var seriesView = seriesViews[i] as IParallelSeriesView;
                seriesView._afterApplyConditionFormattingRules();
            }
            base._afterApplyConditionFormattingRules();
        }

        #endregion

        #region _layoutData
        /// <summary>
        /// Only options of type axis are passed on, in their original order, so the i-th such
        /// option pairs with the i-th category value. Creating the axis views asks for dimensions,
        /// which may trigger their lazy build.
        /// </summary>
        protected override void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
            var categoryValues = this._dataModel._getCategoryValues();

            this._axisViews = this._createAxisViews(categoryValues, axisOptions.filter(a => a.type == AxisOptions.axis));
        }

        /// <summary>
        /// Dropping the cache makes the next _getDimensions rebuild dimensions from the data as it
        /// is at this layout.
        /// </summary>
        public override void _layoutData()
        {
            _dimensions = null;
            base._layoutData();
        }
        #endregion

        #region _layoutContent

        /// <summary>
        /// Both lists are cleared after the base layout so repeated layouts do not accumulate
        /// views. Series views are added first and point views after, so with no comparer the
        /// points sit above their series for hit testing.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            _visualViews.setLength(0);
            _reorderVisualViews.setLength(0);
            this._layoutSeriesViews(render, rectangle, context);
            foreach (var p in _getPointViews())
                this._visualViews.push(p);
        }

        /// <summary>
        /// Each series view is queued before it lays itself out, keeping _visualViews in series
        /// order.
        /// </summary>
        protected void _layoutSeriesViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            foreach (var sv in this._seriesViews)
            {
                this._visualViews.push(sv);
                sv._layout(render, rectangle, context);
            }
        }

        /// <summary>
        /// Pairs categories and options by position. For example, with 3 category values and 2 axis
        /// options, the third category gets a default _AxisOption(null, null).
        /// </summary>
        protected List<IParallelAxisView1> _createAxisViews(IParallelCategoryValueModel[] categoryValues, List<IAxisOption> axisOptions)
        {
            var axisViews = new List<IParallelAxisView1>();

            for (var i = 0; i < categoryValues.Length; i++)
            {
                var categoryValue = categoryValues[i];
                var axisOption = i < axisOptions.Count ? axisOptions.get(i) : new _AxisOption(null, null);
                var dimension = this._getCategoryDimension(categoryValue);
                if (dimension == null)
                    continue;
                var axisView = this._createAxisView(categoryValue, axisOption, dimension);
                if (axisView == null)
                    continue;

                axisViews.push(axisView);
            }
            return axisViews;
        }

        /// <summary>
        /// Override point for a custom axis view; returning null makes _createAxisViews skip that
        /// category.
        /// </summary>
        protected virtual IParallelAxisView1 _createAxisView(IParallelCategoryValueModel categoryValue, IAxisOption option, IDimension dimension)
        {
            return new _ParallelAxisView(this, option, categoryValue, dimension);
        }

        /// <summary>
        /// Dimensions are built only when exactly one parallel value encoding exists. With zero or
        /// several the cached list is empty, so every category lookup returns null and no axis
        /// views are made. The list is stored before point values are appended, because appending
        /// calls back into _getCategoryDimension and must then get the cached list rather than
        /// start another build.
        /// </summary>
        protected List<IDimension> _getDimensions()
        {
            if (this._dimensions == null)
            {
                var valueDefinitions = ((IParallelPlotDefinition)this._dataModel._getDefinition())._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                var valueDefinition = valueDefinitions.Length == 1 ? valueDefinitions.get(0) : null;
                if (valueDefinition != null)
                {
                    this._dimensions = this._createDimensions(valueDefinition, this._dataModel._getCategoryValues());
                    this._appendPointValuesToDimenions();
                }
                else
                {
                    this._dimensions = new List<IDimension>();
                }
            }
            return this._dimensions;
        }

        /// <summary>
        /// Finds the category's position in the model's category array and returns the dimension at
        /// that position; returns null when the category is absent or no dimension exists there.
        /// </summary>
        protected IDimension _getCategoryDimension(IParallelCategoryValueModel categoryValue)
        {
            var dimensions = this._getDimensions();
            var i = this._dataModel._getCategoryValues().indexOf(categoryValue);
            if (i < 0 || dimensions.Count <= i)
                return null;

            return dimensions.get(i);
        }

        /// <summary>
        /// One dimension per category value, in category order. The i-th category uses the i-th
        /// axis option that is of type axis and names at least one plot. Categories past that list
        /// use the coordinate system's parallel axis option, or null when the coordinate system
        /// definition is not parallel.
        /// </summary>
        protected List<IDimension> _createDimensions(IValueEncodingDefinition valueDefinition, IParallelCategoryValueModel[] categoryValues)
        {
            var result = new List<IDimension>();
            var builder = new _DimensionBuilder();

            var dimensionDefinitions = this._getDefinition()._axisOptions.filter(a => a.type == AxisOptions.axis && a.plots != null && a.plots.Count > 0);

            var coordinateSystemDefinition = this._coordinateSystemView()._getDefinition();
            var pacOption = coordinateSystemDefinition is IParallelCoordinateSystemDefinition ? ((IParallelCoordinateSystemDefinition)coordinateSystemDefinition)._getParallelAxisOption() : null;

            // Aggregate encodings keep their aggregate; any other encoding builds dimensions with
            // no aggregation.
            Aggregate? aggregate = valueDefinition is IAggregateValueEncodingDefinition ? ((IAggregateValueEncodingDefinition)valueDefinition)._aggregate : Aggregate.none;
            for (var i = 0; i < categoryValues.Length; i++)
            {
                var categoryValue = categoryValues[i];
                Options.IAxisOption dimensionDefinition = i >= dimensionDefinitions.Count ? pacOption : dimensionDefinitions.get(i);
                var dataFiledDefinition = categoryValue._getDataFieldDefinition();

                var valueDefinition_i = new _AggregateValueEncodingDefinition(
                    dataFiledDefinition,
                    aggregate,
                    valueDefinition._excludeNulls,
                    null,
                    valueDefinition._sortDefinition);

                // This built dimension is used only to read its default scale type. The stored
                // dimension is rebuilt from the shared value definition, this category's single
                // data field and its label.
                var dimension = builder.build(valueDefinition_i, dimensionDefinition);

                var dimensionDefinition_i = new _DimensionDefinition(valueDefinition, new List<IDataFieldDefinition> { dataFiledDefinition }, dimension._getDefinition()._getDefaultScaleType());

                result.push(new _Dimension(dimensionDefinition_i, categoryValue._getLabel()));
            }

            return result;
        }

        /// <summary>
        /// Numeric dimensions get each point value that is neither null nor NaN. Category
        /// dimensions give each distinct raw value an ordinal: if "A" is 1 and "B" is 2, a point
        /// with raw "C" gets 3 and adds a new dimension value, and a later "A" point gets 1.
        /// </summary>
        protected void _appendPointValuesToDimenions()
        {
            foreach (var pointView in this._filterPointViews())
            {
                var parallelPointView = pointView as IParallelPointView;
                var value = parallelPointView._getValue();
                var dimension = this._getCategoryDimension(parallelPointView._getCategoryValue());

                // Decided per point from the dimension's default scale type.
                if (dimension._getDefinition()._getDefaultScaleType() != ScaleType.category)
                {
                    var value_ = value._value();
                    if (value_ != null && !Functions.isNaN(value_))
                    {
                        dimension._addValue(value);
                    }
                }
                else
                {
                    var dimensionValues = dimension._dimensionValues();
                    var found = false;
                    foreach (var dim in dimensionValues)
                    {
                        // Matching uses the raw value, so points with equal raw data share one
                        // ordinal.
                        if (raw(dim.rawValue) == raw(value.rawValue))
                        {
                            value._updatevalue(dim._value());
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // The count is taken before the new value is added, so ordinals start at 1
                        // and rise by one.
                        value._updatevalue(dimensionValues.Count + 1);
                        var value2 = new _DimensionValue(value.rawValue, null, null);
                        value2._updatevalue(value._value());
                        dimension._addValue(value2);
                    }
                }
            }
        }

        #endregion

        #region _hitTest
        /// <summary>
        /// Returns null unless this plot is on the requested z level. Otherwise the first view that
        /// reports a hit, searched from the end of the list, wins; the base test runs only when
        /// none does.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
                return null;

            // After a draw the painted order is used, so the view drawn last, which is on top, is
            // tested first.
            var visualViews = this._reorderVisualViews.Count > 0 ? this._reorderVisualViews : this._visualViews;

            for (var i = visualViews.Count - 1; i >= 0; i--)
            {
                var hitTestResult = visualViews.get(i)._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            return base._hitTest(point, currentZLevel, prediction);
        }
        #endregion

        #region others
        /// <summary>
        /// Layout-order list of series views followed by point views; _draw sorts a copy of it and
        /// leaves this list unchanged.
        /// </summary>
        public List<IView> _visualViews { get; private set; }

        public IParallelPlotDefinition _getParallelPlotDefinition()
        {
            return this._definition as IParallelPlotDefinition;
        }

        public IParallelPlotData _getParallelPlotDataModel()
        {
            return this._dataModel as IParallelPlotData;
        }

        public List<IParallelAxisView1> _getAxisViews()
        {
            return this._axisViews;
        }

        /// <summary>
        /// Returns a new array on each call; it does not track later changes to _seriesViews.
        /// </summary>
        public IParallelSeriesView[] _getParallelSeriesViews()
        {
            return this._seriesViews.asArray<IParallelSeriesView>().toArray();
        }

        /// <summary>
        /// Builds a new list on each call by traversing every series view's points, in series
        /// order.
        /// </summary>
        public override List<IPointView> _getPointViews()
        {
            List<IPointView> result = new List<IPointView>();
            foreach (var seriesView in this._seriesViews)
            {
                seriesView._traversePointView(new ITraverseCallbackWithContext<IPointView, ITraverseContext>((pv, ctx) => result.push(pv)), null);
            }
            return result;
        }

        /// <summary>
        /// True as soon as any series view reports a selected point.
        /// </summary>
        public override bool _hasSelectedPointView()
        {
            foreach (var seriesView in this._seriesViews)
            {
                if (seriesView._hasSelectedPointView())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Axes are rendered first, below all visual views. The visual list is copied before
        /// sorting so layout order survives, and the sorted copy is kept for hit testing.
        /// </summary>
        public override void _draw(IRender render, IRenderContext context)
        {
            foreach (var axisView in this._getAxisViews())
            {
                axisView._render(render, context);
            }
            var visualViews = this._visualViews.slice();
            var comparer = this._definition._visualViewOrderComparer;
            if (comparer != null)
            {
                visualViews.sort((a, b) => comparer._compare(a, b));
            }
            this._reorderVisualViews = visualViews;
            //从底部的图形元素开始绘制
            for (var i = 0; i < visualViews.Count; i++)
            {
                visualViews.get(i)._render(render, context);
            }
        }
        #endregion

        /// <summary>
        /// The name "ParallelPlotView" resolves to this view; every other name is passed to the
        /// base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ParallelPlotView")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        #region IParallelPlotView

        /// <summary>
        /// Built fresh on each read from the series views, leaving out any that the utility cannot
        /// convert and returns null for.
        /// </summary>
        public List<IParallelSeriesModel> seriesList
        {
            get
            {
                var seriesList = new List<IParallelSeriesModel>();
                foreach (var x in this._seriesViews)
                {
                    var series = _ParallelPlotViewModelUtility._toParallelSeriesModel(x);
                    if (series != null)
                        seriesList.push(series);
                }
                return seriesList;
            }
        }
        #endregion
    }
}
