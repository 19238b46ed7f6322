/*
 * Builds and coordinates the views of a rankflow plot: one flow view per series, an optional plot
 * title, and one category title per category value, all created in the constructor from text
 * options found among the definition's data label definitions. Layout first resets overlap state
 * in every data label container, then runs the base layout, then hands the whole view to the
 * default rankflow layout policy. Drawing applies overlap policies in two passes, paints the base
 * content inside a group, then renders every label view on top. _traverseLabelView visits labels
 * in the same order as drawing, and _measure reports the largest size of each label kind.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowPlotView<TOwnerView> : _BaseXyParallelPlotView<TOwnerView, IRankflowPlotDefinition, IParallelPlotData, IRankflowFlowView>, IRankflowPlotView, IWithDefinition<IRankflowPlotDefinition> where TOwnerView : class, IPlotListLayoutView
    {
        /// <summary>
        /// Built once with a null format and the definition's plugin collection, then shared by
        /// every category title template evaluation as the fallback value formatting.
        /// </summary>
        private IStringFormatting _valueFormatting;

        /// <summary>
        /// Null when the definition has no text option with scope "title".
        /// </summary>
        private IRankflowLabelView _titleView;
        /// <summary>
        /// Holds one entry per category value, in the order _getCategoryValues returns them, or
        /// stays empty when there is no "categoryTitle" option.
        /// </summary>
        private List<IRankflowLabelView> _categoryTitleViews;

        public _RankflowPlotView(TOwnerView ownerView, IRankflowPlotDefinition definition, IParallelPlotData plotData)
           : base(ownerView, definition, plotData)
        {
            this._valueFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definition._pluginCollection);

            var categoryValues = plotData._getCategoryValues();

            // The title option's template string is passed straight to the title view as its text;
            // unlike category titles, it is not evaluated here.
            var titleTextOption = this._getTextOption("title");

            this._titleView = titleTextOption != null
                ? this._createTitleView(titleTextOption.template, titleTextOption)
                : null;

            this._categoryTitleViews = new List<IRankflowLabelView>();

            var categoryTitleTextOption = this._getTextOption("categoryTitle");

            // Without a "categoryTitle" option the list stays empty, so _measure reports a null
            // category title size and _draw renders no category titles.
            if (categoryTitleTextOption != null)
            {
                foreach (var item in categoryValues)
                {
                    // Each category's text comes from the option's template if it has one,
                    // otherwise from the category's own label.
                    var categoryValue = this._getCategoryValue(item, categoryTitleTextOption);

                    this._categoryTitleViews.push(this._createCategoryTitleView(categoryValue, categoryTitleTextOption));
                }
            }
        }

        private IRankflowLabelView _createTitleView(string categoryValue, IRankflowPlotConfigTextOption textOption)
        {
            return new _RankflowTitleView(this, categoryValue, textOption);
        }

        private IRankflowLabelView _createCategoryTitleView(string categoryValue, IRankflowPlotConfigTextOption textOption)
        {
            return new _RankflowCategoryTitleView(this, categoryValue, textOption);
        }

        /// <summary>
        /// Scans the data label definitions in order and returns the first whose option has the
        /// given scope and is a rankflow text option. Later matches with the same scope are
        /// ignored, and null is returned when nothing matches.
        /// </summary>
        private IRankflowPlotConfigTextOption _getTextOption(string scope)
        {
            foreach (var item in this._definition._dataLabelDefinitions())
            {
                var option = item._getDataLabelOption();
                if (option.scope == scope && option is IRankflowPlotConfigTextOption o)
                {
                    return item._getDataLabelOption() as IRankflowPlotConfigTextOption;
                }
            }
            return null;
        }

        private string _getCategoryValue(IParallelCategoryValueModel item, IRankflowPlotConfigTextOption textOption)
        {
            // A template that is null or not a string counts as missing, so the category's plain
            // label is returned unchanged.
            string template = textOption?.template is string t ? t : null;

            if (template == null)
            {
                return item._getLabel();
            }

            // The template is parsed, then evaluated against a proxy wrapping the category item,
            // the option's format and the shared value formatting, with the plot config's plugins
            // available to the engine.
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = syntaxEngine.parse(template);

            var evaluateContext = new _RankflowCategoryValueProxy(this, item, textOption != null ? textOption.format : null, this._valueFormatting);

            return syntaxEngine.evaluate(expression, evaluateContext, this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
        }

        /// <summary>
        /// Hide and the enum's default value both map to the hide policy, HideAll maps to the
        /// hide-all policy, and any other value falls through to the show policy.
        /// </summary>
        protected ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels)
        {
            if (overlappingLabels == OverlappingLabels.Hide || overlappingLabels == default(OverlappingLabels))
            {
                return new _DataLabelViewHideOverlapPolicy();
            }
            else if (overlappingLabels == OverlappingLabels.HideAll)
            {
                return new _DataLabelViewHideAllOverlapPolicy();
            }
            else
            {
                return new _LabelViewShowOverlapPolicy();
            }
        }
        protected override IRankflowFlowView _createSeriesView(IParallelSeriesData series)
        {
            // The series' position in its parallel plot's series list is passed plus one, so the
            // first series gets 1 and the third (index 2) gets 3.
            var seriesIndex = series._getParallelPlot()._getSeriesList().indexOf(series);
            return new _RankflowFlowView<_RankflowPlotView<TOwnerView>>(this, series, seriesIndex + 1);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Overlap state in every data label container is reset before the base layout and the
            // rankflow layout policy run, so the overlap passes in _draw start from that reset
            // state.
            this._traverseDataLabelContainerView<ITraverseContext>(
               (x, y) => //DataLabelContainer Layout
               {
                   var overlapPolicy = this._createOverlapPolicy(x._getOverlappingLabels());
                   overlapPolicy._resetOverlap(x);
               },
               null);

            base._layoutContent(render, rectangle, context);

            // The rankflow policy runs last, after the base class has laid out the series content.
            _DefaultRankflowPlotViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowPlotView(render, rectangle, context, this);
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            var rect = this._rectangle();
            // Region covering the plot rectangle, used together with the plot transform for the
            // group that draws the base content.
            var region = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            // First pass handles containers not displayed in front; the second pass below handles
            // front containers, so their overlap is resolved after all the others.
            this._traverseDataLabelContainerView<ITraverseContext>(
                (x, y) =>
                {
                    if (x._getOverlayDisplay() != OverlayDisplay.Front)
                    {
                        var overlapPolicy = this._createOverlapPolicy(x._getOverlappingLabels());
                        overlapPolicy._applyOverlap(x);
                    }
                },
                null);

            this._traverseDataLabelContainerView<ITraverseContext>(
               (x, y) =>
               {
                   if (x._getOverlayDisplay() == OverlayDisplay.Front)
                   {
                       var overlapPolicy = this._createOverlapPolicy(x._getOverlappingLabels());
                       overlapPolicy._applyOverlap(x);
                   }
               },
               null);

            // Only the base content is drawn inside the group; the label views below are rendered
            // directly on the outer render after it, so they are painted over the series.
            render.drawGroup(null, region, this._transform, (IRender groupRender) =>
            {
                base._draw(groupRender, context);
            });

            // Per series the order is head rank, title, left rank, right rank; then the plot title
            // and the category titles follow. _traverseLabelView visits the views in this same
            // order.
            foreach (var item in this._seriesViews)
            {
                var headRankView = item._getFlowHeadRankView();
                if (headRankView != null)
                {
                    headRankView._render(render, context);
                }

                var titleView = item._getFlowTitleView();
                if (titleView != null)
                {
                    titleView._render(render, context);
                }

                var leftRankView = item._getFlowLeftRankView();
                if (leftRankView != null)
                {
                    leftRankView._render(render, context);
                }

                var rightView = item._getFlowRightRankView();
                if (rightView != null)
                {
                    rightView._render(render, context);
                }
            }

            var titleView1 = this._titleView;
            if (titleView1 != null)
            {
                titleView1._render(render, context);
            }
            foreach (var item in this._categoryTitleViews)
            {
                item._render(render, context);
            }
        }

        public override void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context)
        {
            // Base labels are visited first; every callback afterward is followed by a cancel
            // check so traversal stops as soon as a callback sets _cancel on a non-null context.
            base._traverseLabelView(callback, context);

            if (context != null && context._cancel)
            {
                return;
            }

            foreach (var item in this._seriesViews)
            {
                var headRankView = item._getFlowHeadRankView();
                if (headRankView != null)
                {
                    callback(headRankView, context);
                    if (context != null && context._cancel)
                    {
                        return;
                    }
                }

                var titleView = item._getFlowTitleView();
                if (titleView != null)
                {
                    callback(titleView, context);
                    if (context != null && context._cancel)
                    {
                        return;
                    }
                }

                var leftRankView = item._getFlowLeftRankView();
                if (leftRankView != null)
                {
                    callback(leftRankView, context);
                    if (context != null && context._cancel)
                    {
                        return;
                    }
                }

                var rightView = item._getFlowRightRankView();
                if (rightView != null)
                {
                    callback(rightView, context);
                    if (context != null && context._cancel)
                    {
                        return;
                    }
                }
            }

            var titleView1 = this._titleView;
            if (titleView1 != null)
            {
                callback(titleView1, context);

                if (context != null && context._cancel)
                {
                    return;
                }
            }

            // Category titles are visited last through the shared utility, which receives the same
            // context.
            _TraverseUtility._traverseArrayWithTraverseContext<ILabelView, IRankflowLabelView, TContext>(callback, this._categoryTitleViews, context);
        }

        /// <summary>
        /// Each label kind's maximum starts as null and is created only when the first view of that
        /// kind is measured, so a kind with no views is reported as null. Width and height are
        /// maximized independently: sizes 30x10 and 20x15 give 30x15.
        /// </summary>
        public IRankflowPlotViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            ISize titleSize = null;
            ISize headRankSizeMax = null;
            ISize leftRankSizeMax = null;
            ISize rightRankSizeMax = null;
            ISize categoryTitleSizeMax = null;
            // The rank size starts at 25x25, so node sizes can only enlarge it; nodes smaller than
            // 25 in either dimension leave that dimension at 25.
            ISize rankSizeMax = DrawingFactory.buildSize(25, 25);
            ISize titleViewSize = null;
            foreach (var item in this._seriesViews)
            {
                var headRankView = item._getFlowHeadRankView();
                if (headRankView != null)
                {
                    var size = headRankView._measure(render, suggestedSize)._size;
                    if (headRankSizeMax == null)
                    {
                        headRankSizeMax = DrawingFactory.buildSize(0, 0);
                    }
                    headRankSizeMax.width = Math.max(headRankSizeMax.width, size.width);
                    headRankSizeMax.height = Math.max(headRankSizeMax.height, size.height);
                }

                var titleView = item._getFlowTitleView();
                if (titleView != null)
                {
                    var size = titleView._measure(render, suggestedSize)._size;
                    if (titleSize == null)
                    {
                        titleSize = DrawingFactory.buildSize(0, 0);
                    }
                    titleSize.width = Math.max(titleSize.width, size.width);
                    titleSize.height = Math.max(titleSize.height, size.height);
                }

                var leftRankView = item._getFlowLeftRankView();
                if (leftRankView != null)
                {
                    var size = leftRankView._measure(render, suggestedSize)._size;
                    if (leftRankSizeMax == null)
                    {
                        leftRankSizeMax = DrawingFactory.buildSize(0, 0);
                    }
                    leftRankSizeMax.width = Math.max(leftRankSizeMax.width, size.width);
                    leftRankSizeMax.height = Math.max(leftRankSizeMax.height, size.height);
                }

                var rightRankView = item._getFlowRightRankView();
                if (rightRankView != null)
                {
                    var size = rightRankView._measure(render, suggestedSize)._size;
                    if (rightRankSizeMax == null)
                    {
                        rightRankSizeMax = DrawingFactory.buildSize(0, 0);
                    }
                    rightRankSizeMax.width = Math.max(rightRankSizeMax.width, size.width);
                    rightRankSizeMax.height = Math.max(rightRankSizeMax.height, size.height);
                }

                // Visits every node view of the current flow and grows the shared rank size; nodes
                // whose measurement returns null are skipped.
                var nodeViewCallback = new ITraverseCallbackWithContext<IRankflowNodeView, ITraverseContext>(
                   (x, y) =>
                   {
                        var result = x._measure(render, suggestedSize);
                        if (result == null)
                        {
                            return;
                       }

                        var nodeSize = result._size;

                        rankSizeMax.height = Math.max(rankSizeMax.height, nodeSize.height);
                        rankSizeMax.width = Math.max(rankSizeMax.width, nodeSize.width);
                   });

                item._traverseNodeView(nodeViewCallback, null);
            }

            var titleView1 = this._titleView;
            if (titleView1 != null)
            {
                // The plot title is measured once on its own and reported as-is, not folded into
                // any maximum.
                titleViewSize = titleView1._measure(render, suggestedSize)._size;
            }

            foreach (var item in this._categoryTitleViews)
            {
                var size = item._measure(render, suggestedSize)._size;

                if (categoryTitleSizeMax == null)
                {
                    categoryTitleSizeMax = DrawingFactory.buildSize(0, 0);
                }
                categoryTitleSizeMax.height = Math.max(categoryTitleSizeMax.height, size.height);
                categoryTitleSizeMax.width = Math.max(categoryTitleSizeMax.width, size.width);
            }

            // Arguments follow the metrics result's constructor order: suggested size, rank, head
            // rank, left rank, right rank, plot title, category title, then flow title size.
            return new _RankflowPlotViewMetricsResult(
                suggestedSize,
                rankSizeMax.width >= 0 && rankSizeMax.height >= 0 ? rankSizeMax : null,
                headRankSizeMax,
                leftRankSizeMax,
                rightRankSizeMax,
                titleViewSize,
                categoryTitleSizeMax,
                titleSize
                );
        }

        /// <summary>
        /// Lets outside code, such as the layout policy, walk the series flow views with a
        /// cancelable context.
        /// </summary>
        public void _traverseRankflowFlowView<TContext>(ITraverseCallbackWithContext<IRankflowFlowView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseReadonlyArrayWithTraverseContext(callback, this._seriesViews, context);
        }

        /// <summary>
        /// Walks the category title views in category order with a cancelable context.
        /// </summary>
        public void _traverseRankflowCategoryTitleView<TContext>(ITraverseCallbackWithContext<IRankflowLabelView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._categoryTitleViews, context);
        }

        /// <summary>
        /// Returns null when no "title" option was found in the constructor.
        /// </summary>
        public IRankflowLabelView _getRankflowTitleView() { return this._titleView; }
    }
}
