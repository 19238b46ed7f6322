/*
 * Implements an itemized legend view that builds one item view per legend data item and lays them
 * out through a default itemized content view. _createItemViews gathers the available itemized
 * legend data, either the single model or the available itemized members of a combined model. It
 * sorts each legend's items with a sorting policy when a builder supplies one, then applies
 * per-item options by position. Measuring records the resulting size. Hit testing, label traversal
 * and rendering are delegated to the title and content views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region using

    using Options;
    using System;
    using System.Collections.Generic;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using TypeScript;

    #endregion

    public class _ItemizedLegendView : _LegendView<IItemizedLegendDataModel>, IItemizedLegendModel
    {
        #region implements IItemizedLegendModel

        /// <summary>
        /// Rebuilt from the content view's item views on every read, so it reflects the current
        /// content view rather than a stored list.
        /// </summary>
        public List<ILegendItemModel> items
        {
            get
            {
                return _defaultItemizedLegendContentView()._legendItemViews().asArray<ILegendItemModel>();
            }
        }

        #endregion

        #region implements IItemizedLegendView

        private ISize _size;
        public ISize size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }

        #endregion

        public _ItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel data) : base(plotAreaView, data)
        {
        }

        #region implements LayoutElement<IItemizedLegendDataModel>

        /// <summary>
        /// Returns zero title space, so the base layout reserves no separate room for a title.
        /// </summary>
        protected override double _titleSpace()
        {
            return 0.0;
        }

        /// <summary>
        /// Keeps the measured size so the size property reports the last measurement.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var res = base._measure(render, suggestedSize);

            this.size = res._size;
            return res;
        }

        #endregion

        #region implements LegendView


        /// <summary>
        /// Wrapping is resolved in order: the plot area's legend option, then the global config's
        /// legend option, and true when neither sets it.
        /// </summary>
        public bool _wrapping()
        {
            {
                var res = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.wrapping ?? null;
                if (res != null)
                {
                    return (bool)res;
                }
            }

            {
                var res = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.wrapping ?? null;
                if (res != null)
                {
                    return (bool)res;
                }
            }

            return true;
        }

        /// <summary>
        /// A null or empty title counts as no title.
        /// </summary>
        public bool _hasTittle()
        {
            if (this.title != null)
            {
                return this.title.Length > 0;
            }
            return false;
        }

        #endregion

        #region

        public IItemizedLegendContentView _defaultItemizedLegendContentView()
        {
            return this._contentView() as IItemizedLegendContentView;
        }

        protected override ILegendContentView _createContentView()
        {
            return new _DefaultItemizedLegendContentView(this, this._createItemViews());
        }

        protected List<ILegendItemView> _createItemViews()
        {
            List<IConfigPluginOption> plugins = default;
            PluginCollection pluginCollection = default;
            ILegendItemSortingPolicy sortingPolicy = default;

            #region get List<ItemizedLegendDataModel>

            List<IItemizedLegendDataModel> itemLegends = new List<IItemizedLegendDataModel>();
            // A combined model contributes only its available members that are itemized; other
            // legend kinds are skipped.
            if (this._data is ICombinedLegendDataModel)
            {
                foreach (ILegendDataModel legend in (this._data as ICombinedLegendDataModel)._legends)
                {
                    if (legend._getAvailable() == false)
                    {
                        continue;
                    }

                    if (legend is IItemizedLegendDataModel)
                    {
                        itemLegends.push(legend as IItemizedLegendDataModel);
                    }
                }
            }
            else
            {
                if (this._data._getAvailable() == true)
                {
                    itemLegends.push(this._data);
                }
            }

            #endregion

            var items = new List<ILegendItemView>();
            foreach (var itemLegend in itemLegends)
            {
                var rawItems = new List<ILegendItemView>();
                foreach (var item in itemLegend._items())
                {
                    rawItems.push(this._createItemView(item));
                }

                #region LegendItemSortingPolicy, options

                var plotAreaView = this._getPlotAreaView();
                {
                    plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
                    pluginCollection = plotAreaView._getDefinition()._pluginCollection;
                    // The sorter is chosen per legend from the plot area's plugin options and
                    // plugin collection and may be null, in which case the raw creation order is
                    // kept.
                    sortingPolicy = _BuildInLegendItemSortingPolicyBuilderCollection._defaultBuildInLegendItemSortingPolicyBuilders().itemizedLegendSorter(itemLegend, plugins, pluginCollection);
                }

                #endregion

                var sortedItems = sortingPolicy != null ? sortingPolicy.sort(plotAreaView, rawItems, itemLegend._getOption()) : rawItems;

                var legendItemOptions = itemLegend._getOption().items;
                // Options are matched to items after sorting, so option i configures the item in
                // sorted position i. With three items and two options, the third item gets a null
                // option.
                for (int i = 0; i < sortedItems.Count; i++)
                {
                    var legendItem = sortedItems[i];

                    ILegendItemOption legendItemOption = null;
                    if (legendItemOptions != null && i < legendItemOptions.Count)
                    {
                        legendItemOption = legendItemOptions[i];
                    }

                    // Every item is initialised, including with a null option when no option
                    // exists at its index.
                    legendItem._initWithOption(legendItemOption);

                    items.push(legendItem);
                }
            }

            return items;
        }

        protected virtual ILegendItemView _createItemView(ILegendItemDataModel data)
        {
            return new _LegendItemView(this, data);
        }

        #endregion

        #region implements LegendView

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The content size must be computed before base layout runs, because the base layout
            // reads _contentLogicSize.
            this._contentLogicSize = this._defaultItemizedLegendContentView().calcInnerContentSize();
            base._layoutInnerContent(render, rectangle, context);
        }

        protected override void _renderLegendContent(IRender render, IRenderContext context)
        {
            this._contentView()._render(render, context);
        }

        #endregion

        #region implements LayoutElementView

        /// <summary>
        /// Base labels are visited first, then each item's label, stopping as soon as the context
        /// reports cancellation.
        /// </summary>
        public override void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context)
        {
            base._traverseLabelView<TContext>(callback, context);
            if (context != null && context._cancel == true)
            {
                return;
            }

            foreach (var item in (this._contentView() as IItemizedLegendContentView)._legendItemViews())
            {
                callback(item._getLabelView(), context);
                if (context != null && context._cancel == true)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Hits are tested only on this view's z level and only inside its rectangle. The title is
        /// tried before the content, and the base test is the fallback when neither matches.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            {
                var rect = this._getRectangle();
                if (rect != null)
                {
                    if (rect.contains(point))
                    {
                        var res = this._titleView()._hitTest(point, currentZLevel, prediction);
                        if (res != null)
                        {
                            return res;
                        }

                        res = this._contentView()._hitTest(point, currentZLevel, prediction);
                        if (res != null)
                        {
                            return res;
                        }
                    }
                }

            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        #endregion

        #region IQueryInterface

        public override IQueryInterface queryInterface(string name)
        {
            // Answers the "IDvLegendView" query with this view and defers any other name to the
            // base class.
            if (name == "IDvLegendView")
            {
                return this;
            }

            return base.queryInterface(name);
        }

        #endregion
    }

}
