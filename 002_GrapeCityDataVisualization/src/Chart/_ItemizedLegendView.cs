/*
 * Builds, lays out, renders and hit-tests a legend made of individual entries. `_createItemViews`
 * collects the available itemized data models, either the legend's own model or the itemized
 * members of a combined model. It turns their items into views, optionally reorders them with a
 * built-in sorting policy, and applies per-position item options. The views go into a
 * `_DefaultItemizedLegendContentView`. Measuring caches the resulting size, and layout sets
 * `_contentLogicSize` from that content view before base layout. Rendering, label traversal and
 * hit testing delegate to the title view and the content view.
 */
using System;
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;



using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedLegendView : _BaseLegendView<IItemizedLegendDataModel>, IItemizedLegendModel
    {
        private ISize _size;
        public ISize size { get => _size; set => _size = value; }

        public _ItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel data) : base(plotAreaView, data) { }

        protected override double _titleSpace() => 0;

        /// <summary>
        /// Runs the base measurement and keeps its size, so `size` reflects the most recent measure
        /// call.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var measureResult = base._measure(render, suggestedSize);
            size = measureResult._size;
            return measureResult;
        }

        /// <summary>
        /// Rebuilt on every read from the content view's current item views; any item that
        /// `_toLegendItemModel` maps to null is left out.
        /// </summary>
        public List<ILegendItemModel> items
        {
            get
            {
                var items = new List<ILegendItemModel>();

                foreach (var item in _defaultItemizedLegendContentView()._legendItemViews())
                {
                    ILegendItemModel model = _ViewModelUtility._toLegendItemModel(item);
                    if (model != null) items.push(model);
                }
                return items;
            }
        }

        /// <summary>
        /// Precedence is the plot-area legend option, then the config-level legend option, and true
        /// when neither sets `wrapping`.
        /// </summary>
        public bool _wrapping()
        {
            {
                var wrapping = _getPlotAreaView()._getDefinition()._plotAreaOption.legend?.wrapping;
                if (wrapping.HasValue) return wrapping.Value;
            }
            {
                var wrapping = _getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.wrapping;
                if (wrapping.HasValue) return wrapping.Value;
            }

            return true;
        }

        public bool _hasTittle()
        {
            return _getTitle().Length > 0;
        }

        /// <summary>
        /// The `as` cast yields null when the content view is not an `IItemizedLegendContentView`.
        /// </summary>
        public IItemizedLegendContentView _defaultItemizedLegendContentView()
        {
            return _contentView() as IItemizedLegendContentView;
        }

        protected override ILegendContentView _createContentView()
        {
            return new _DefaultItemizedLegendContentView(this, _createItemViews());
        }

        /// <summary>
        /// The result is the concatenation, in data-model order, of each model's item views after
        /// sorting and option assignment.
        /// </summary>
        protected List<ILegendItemView> _createItemViews()
        {
            var dataModels = new List<IItemizedLegendDataModel>();

            // For a combined model only members that are available and itemized are used; an
            // unavailable single model gives an empty list.
            if (_data is ICombinedLegendDataModel)
            {
                foreach (var model in (_data as ICombinedLegendDataModel)._legends)
                {
                    if (model._getAvailable())
                    {
                        if (model is IItemizedLegendDataModel)
                            dataModels.push(model as IItemizedLegendDataModel);
                    }
                }
            }
            else
            {
                if (_data._getAvailable())
                    dataModels.push(_data);
            }

            var itemViewList = new List<ILegendItemView>();

            foreach (var dataModel in dataModels)
            {
                List<ILegendItemView> itemViews = new List<ILegendItemView>();

                foreach (var itemData in dataModel._items())
                {
                    itemViews.push(_createItemView(itemData));
                }
                IPlotAreaView plotAreaView = _getPlotAreaView();

                {
                    var pluginOption = plotAreaView._getDefinition()._plotAreaOption.plugins;
                    var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

                    // The sorter is picked from the built-in builders using the plot area's plugin
                    // options and plugin collection; a null policy keeps the items in creation
                    // order.
                    ILegendItemSortingPolicy policy = _BuildInLegendItemSortingPolicyBuilderCollection
                        ._defaultBuildInLegendItemSortingPolicyBuilders()
                        .itemizedLegendSorter(
                            dataModel,
                            pluginOption,
                            pluginCollection);

                    if (policy != null)
                    {
                        itemViews = policy.sort(plotAreaView, itemViews, dataModel._getLegendOption());
                    }
                }

                // Options are matched by position after sorting, so option i applies to the i-th
                // sorted item. With three items and two options, the third item is initialised
                // with null.
                var itemOptions = dataModel._getLegendOption().items;

                for (int i = 0; i < itemViews.Count; i++)
                {
                    ILegendItemView itemView = itemViews[i];

                    ILegendItemOption itemOption = null;

                    if (itemOptions != null && i < itemOptions.Count)
                    {
                        itemOption = itemOptions[i];
                    }

                    itemView._initWithOption(itemOption);

                    itemViewList.push(itemView);
                }
            }

            return itemViewList;
        }

        /// <summary>
        /// Overridable factory so subclasses can supply their own item view type.
        /// </summary>
        protected virtual ILegendItemView _createItemView(ILegendItemDataModel data)
        {
            return new _LegendItemView(this, data);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Set before base layout so the base step works from the content view's current inner
            // size.
            _contentLogicSize = _defaultItemizedLegendContentView().calcInnerContentSize();
            base._layoutInnerContent(render, rectangle, context);
        }

        protected override void _renderLegendContent(IRender render, IRenderContext context)
        {
            _contentView()._render(render, context);
        }

        /// <summary>
        /// Visits the base labels first, then each item's label, and stops as soon as the context's
        /// cancel flag is set; a null context never cancels.
        /// </summary>
        public override void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context)
        {
            base._traverseLabelView(callback, context);

            if (context != null && context._cancel) return;

            foreach (var itemView in (_contentView() as IItemizedLegendContentView)._legendItemViews())
            {
                callback(itemView._getLabelView(), context);
                if (context != null && context._cancel) return;
            }
        }

        /// <summary>
        /// Only answers at its own z-level. Inside the legend rectangle the title view is tried
        /// before the content view, and otherwise the base hit test decides.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel) return null;

            var rect = _getRectangle();
            if (rect != null && rect.contains(point))
            {
                {
                    var result = _titleView()._hitTest(point, currentZLevel, prediction);
                    if (result != null) return result;
                }
                {
                    var result = _contentView()._hitTest(point, currentZLevel, prediction);
                    if (result != null) return result;
                }
            }
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Both names resolve to this instance; other names go to the base class.
            if (name == "IItemizedLegendView" || name == "ILegendModel") return this;
            return base.queryInterface(name);
        }
    }
}
