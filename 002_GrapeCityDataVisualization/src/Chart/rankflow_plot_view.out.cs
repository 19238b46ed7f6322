// Copies kept out of the build, moved unchanged from rankflow_plot_view.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Drawing;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Label view that the rankflow plot creates for its plot title and for each category title. It
    /// is measured in _measure and rendered in _draw.
    /// </summary>
    public interface IRankflowLabelView : ILabelView
    {
        /// <summary>
        /// Measures the label against the suggested size. _RankflowPlotView._measure reads only the
        /// _size of the result.
        /// </summary>
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        void _render(
            IRender render,
            IRenderContext context);

    }
}

namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Drawing;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Sizes for the rankflow plot's surrounding labels. _RankflowPlotView._measure passes null for
    /// a kind of label when no view of that kind exists, so a reader must handle null sizes.
    /// </summary>
    public interface IRankflowPlotViewMetricsResult : IPlotViewMetricsResult
    {
        ISize _headRankSize { get; }
        
        ISize _titleSize { get; }
        
        ISize _leftRankSize { get; }
        
        ISize _rightRankSize { get; }

        ISize _categoryRankSize { get; }

        ISize _categoryTitleSize { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Drawing;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Parallel plot view with an extra measure pass that returns rankflow-specific metrics.
    /// </summary>
    public interface IRankflowPlotView : IParallelPlotView
    {
        IRankflowPlotViewMetricsResult _measure(IRender render, ISize suggestedSize);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Drawing;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Parallel plot view that draws one flow view per series, plus an optional plot title and one
    /// title label per category. The constructor builds the title views from the definition's data
    /// label options. _measure collects the largest size of each kind of label. _layoutContent
    /// resets label overlap and lets the default rankflow layout policy position the labels. _draw
    /// then applies overlap, draws the base content in a group and renders the labels outside that
    /// group.
    /// </summary>
    public class _RankflowPlotView<TOwnerView> : _XyParallelPlotView<TOwnerView, IRankflowFlowView, IRankflowPlotDefinition, IParallelPlotData>, IRankflowPlotView where TOwnerView : IPlotListLayoutView
    {
        /// <summary>
        /// Built from the built-in string format builders and the definition's plugins. It is
        /// handed to every category-title template context.
        /// </summary>
        private readonly IStringFormatting _stringFormat;
        /// <summary>
        /// Null when no data label definition has the Title scope with a rankflow text option.
        /// Every use checks for null.
        /// </summary>
        private readonly IRankflowLabelView _titleView;
        /// <summary>
        /// Holds one view per category value, in category order. It is empty, never null, when
        /// there is no CategoryTitle option.
        /// </summary>
        private readonly List<IRankflowLabelView> _categoryTitleViews;

        public _RankflowPlotView(TOwnerView layoutView, IRankflowPlotDefinition definition, IParallelPlotData plotData) : base(layoutView, definition, plotData) 
        {
            // Reads _definition, which the base constructor has already set because it runs first.
            _stringFormat = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            var categoryValues = plotData._getCategoryValues();
            var titleDataLabelOption = _getRankflowPlotConfigTextOption(_ParallelChartDataLabelScope.Title);
            if (titleDataLabelOption != null)
            {
                // The title view gets the raw template, whereas category titles are evaluated into
                // plain strings below.
                _titleView = _createTitleView(titleDataLabelOption.template, titleDataLabelOption);
            }
            else 
            {
                _titleView = null;
            }
            _categoryTitleViews = new List<IRankflowLabelView>();
            var categoryTitleOption = _getRankflowPlotConfigTextOption(_ParallelChartDataLabelScope.CategoryTitle);
            if (categoryTitleOption != null) 
            {
                // Each category's title text is evaluated once here, so it is fixed for the life
                // of this view.
                foreach (var category in categoryValues) 
                {
                    var templateString = _getCategoryTitleString(category, categoryTitleOption);
                    _categoryTitleViews.push(_createCategoryTitleView(templateString, categoryTitleOption));
                }
            }
        }

        private IRankflowLabelView _createTitleView(string template, IRankflowPlotConfigTextOption option) 
        {
            return new _RankflowTitleView(this, template, option);
        }

        private IRankflowLabelView _createCategoryTitleView(string template, IRankflowPlotConfigTextOption option) 
        {
            return new _RankflowCategoryTitleView(this, template, option);
        }

        /// <summary>
        /// Returns the first data label definition whose option has the given scope and implements
        /// IRankflowPlotConfigTextOption. Later matches are ignored, and the result is null when
        /// none match.
        /// </summary>
        private IRankflowPlotConfigTextOption _getRankflowPlotConfigTextOption(string scope)
        {
            foreach (var dataLabelDefinition in _definition._dataLabelDefinitions())
            {
                var option = dataLabelDefinition._getDataLabelOption();
                if (option.scope == scope && option is IRankflowPlotConfigTextOption)
                {
                    return (IRankflowPlotConfigTextOption)dataLabelDefinition._getDataLabelOption();
                }
            }
            return null;
        }

        private string _getCategoryTitleString(IParallelCategoryValueModel model, IRankflowPlotConfigTextOption option) 
        {
            // Works out to option.template, or null when the option or its template is null.
            var template = (option != null ? option.template : null) != null ? option.template : null;
            if (template == null) 
            {
                // Without a template, the category model's own label is used as it is.
                return model._getLabel();
            }
            // Parses the template on every call with the default engine. It then evaluates the
            // template against a context that holds this view, the category model, the option's
            // format and the shared string formatter, together with the plot config's plugins.
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = syntaxEngine.parse(template);
            var nativeContext = new _RankflowCategoryTitleTemplateContext(this, model, (option != null) ? option.format : null, _stringFormat);
            var plugins = _definition._plotConfigOption.plugins;
            var pluginCollection = _definition._pluginCollection;
            return syntaxEngine.evaluate(expression, nativeContext, plugins, pluginCollection);
        }

        /// <summary>
        /// Hide and an unset value of 0 both map to the hide policy. HideAll maps to the hide-all
        /// policy, and any other value shows every label.
        /// </summary>
        protected ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels)
        {
            if (overlappingLabels == OverlappingLabels.Hide || overlappingLabels == 0)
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

        /// <summary>
        /// Flow views are numbered from 1. The series at position 0 in its parallel plot's series
        /// list gets the number 1.
        /// </summary>
        protected override IRankflowFlowView _createSeriesView(IParallelSeriesData series)
        {
            var index = series._getParallelPlot()._getSeriesList().indexOf(series);
            return new _RankflowFlowView(this, series, index + 1);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Resets the overlap state of every data label container before anything is
            // positioned. The overlap is applied again in _draw, after layout.
            this._traverseDataLabelContainerView<ITraverseContext>(delegate (IDataLabelContainerView view, ITraverseContext traverseContext)
            {
                //create policy processor by user's settings
                var overlapPolicy = this._createOverlapPolicy(view._getOverlappingLabels());
                overlapPolicy._resetOverlap(view);
            }, null);

            // The default policy positions the rank, title and category-title views for this plot.
            // Only after that does the base class lay out the rest of the content.
            _DefaultRankflowPlotViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowPlotView(render, rectangle, context, this);
            base._layoutContent(render, rectangle, context);
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            var rectangle = _rectangle();
            // Overlap is applied in two passes. Containers with a non-zero overlay display go
            // first and those with zero go second, so the first group is resolved before the
            // second.
            _traverseDataLabelContainerView<ITraverseContext>(delegate (IDataLabelContainerView view, ITraverseContext traverseContext)
            {
                if (view._getOverlayDisplay() != 0)
                {
                    //create policy processor by user's settings
                    var overlapPolicy = this._createOverlapPolicy(view._getOverlappingLabels());
                    overlapPolicy._applyOverlap(view);
                }
            }, null);
            _traverseDataLabelContainerView<ITraverseContext>(delegate (IDataLabelContainerView view, ITraverseContext traverseContext)
            {
                if (view._getOverlayDisplay() == 0)
                {
                    //create policy processor by user's settings
                    var overlapPolicy = this._createOverlapPolicy(view._getOverlappingLabels());
                    overlapPolicy._applyOverlap(view);
                }
            }, null);
            // The base content is drawn inside a group given the plot rectangle's region and the
            // view's transform. The rank and title labels drawn after it use the outer render, so
            // they sit outside that group and come after the base content.
            var region = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, rectangle.top, rectangle.width, rectangle.height);
            render.drawGroup(null, region, _transform, delegate (IRender groupRender)
            {
                base._draw(groupRender, context);
            });
            // For each flow, the head rank, flow title, left rank and right rank are drawn in that
            // order, and null views are skipped. The plot title follows, then the category titles,
            // which is the same order that _traverseLabelView uses.
            foreach (var flowView in _seriesViews)
            {
                var rankView = flowView._getFlowHeadRankView();
                if (rankView != null)
                {
                    rankView._render(render, context);
                }
                var titleView = flowView._getFlowTitleView();
                if (titleView != null)
                {
                    titleView._render(render, context);
                }
                var leftRankView = flowView._getFlowLeftRankView();
                if (leftRankView != null)
                {
                    leftRankView._render(render, context);
                }
                var rightRankView = flowView._getFlowRightRankView();
                if (rightRankView != null) 
                {
                    rightRankView._render(render, context);
                }
            }
            if (_titleView != null) 
            {
                _titleView._render(render, context);
            }
            foreach (var view in _categoryTitleViews) 
            {
                view._render(render, context);
            }
        }


        /// <summary>
        /// Visits the base labels first. Then, for each flow, it visits the head rank, title, left
        /// rank and right rank views, followed by the plot title and the category titles. It stops
        /// as soon as a non-null context has _cancel set to true; a null context never cancels.
        /// </summary>
        public override void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context)
        {
            base._traverseLabelView(callback, context);
            if (context != null)
            {
                if (context._cancel == true)
                {
                    return;
                }
            }

            foreach (var flowView in _seriesViews)
            {
                var rankView = flowView._getFlowHeadRankView();
                if (rankView != null)
                {
                    callback(rankView, context);
                    if (context != null)
                    {
                        if (context._cancel == true)
                        {
                            return;
                        }
                    }
                }
                var titleView = flowView._getFlowTitleView();
                if (titleView != null)
                {
                    callback(titleView, context);
                    if (context != null)
                    {
                        if (context._cancel == true)
                        {
                            return;
                        }
                    }
                }
                var leftRankView = flowView._getFlowLeftRankView();
                if (leftRankView != null)
                {
                    callback(leftRankView, context);
                    if (context != null)
                    {
                        if (context._cancel == true)
                        {
                            return;
                        }
                    }
                }
                var rightRankView = flowView._getFlowRightRankView();
                if (rightRankView != null)
                {
                    callback(rightRankView, context);
                    if (context != null)
                    {
                        if (context._cancel == true)
                        {
                            return;
                        }
                    }
                }
            }
            if (_titleView != null)
            {
                callback(_titleView, context);
                if (context != null)
                {
                    if (context._cancel == true)
                    {
                        return;
                    }
                }
            }
            _TraverseUtility._traverseArrayWithTraverseContext<ILabelView, IRankflowLabelView, TContext>(callback, _categoryTitleViews, context);
        }

        #region IRankflowPlotView

        /// <summary>
        /// Measures every flow's rank and title views, every node view, the plot title and each
        /// category title against the same suggested size. For each kind it keeps the largest width
        /// and the largest height separately. For example, head ranks of 30x12 and 20x18 give
        /// 30x18. A kind's size stays null unless at least one view of that kind exists.
        /// </summary>
        public IRankflowPlotViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            ISize headRankSize = null;
            ISize leftRankSize = null;
            ISize rightRankSize = null;
            ISize titleSize = null;
            ISize flowTitleSize = null;
            ISize categoryTitleSize = null;
            // Starts at 25x25 and is only ever enlarged by node sizes, so node views smaller than
            // that still yield 25x25.
            ISize plotSize = DrawingFactory.buildSize(25, 25);
            // Created on the first flow and reused for the rest. It captures render, suggestedSize
            // and plotSize, so every node measurement updates the same plotSize.
            ITraverseCallbackWithContext<IRankflowNodeView, ITraverseContext> flowNodeViewTraverseCallback = null;
            foreach (var flowView in _seriesViews)
            {
                var rankView = flowView._getFlowHeadRankView();
                if (rankView != null)
                {
                    var rankViewSize = rankView._measure(render, suggestedSize)._size;

                    if (headRankSize == null)
                    {
                        headRankSize = DrawingFactory.buildSize(0, 0);
                    }

                    headRankSize.width = GrapeCity.DataVisualization.TypeScript.Math.max(headRankSize.width, rankViewSize.width);
                    headRankSize.height = GrapeCity.DataVisualization.TypeScript.Math.max(headRankSize.height, rankViewSize.height);
                }
                var titleView = flowView._getFlowTitleView();
                if (titleView != null)
                {
                    var titleSizeView = titleView._measure(render, suggestedSize)._size;

                    if (flowTitleSize == null)
                    {
                        flowTitleSize = DrawingFactory.buildSize(0, 0);
                    }

                    flowTitleSize.width = GrapeCity.DataVisualization.TypeScript.Math.max(flowTitleSize.width, titleSizeView.width);
                    flowTitleSize.height = GrapeCity.DataVisualization.TypeScript.Math.max(flowTitleSize.height, titleSizeView.height);
                }

                var leftRankView = flowView._getFlowLeftRankView();
                if (leftRankView != null)
                {
                    var leftRankViewSize = leftRankView._measure(render, suggestedSize)._size;

                    if (leftRankSize == null)
                    {
                        leftRankSize = DrawingFactory.buildSize(0, 0);
                    }

                    leftRankSize.width = GrapeCity.DataVisualization.TypeScript.Math.max(leftRankSize.width, leftRankViewSize.width);
                    leftRankSize.height = GrapeCity.DataVisualization.TypeScript.Math.max(leftRankSize.height, leftRankViewSize.height);
                }
                var rightRankView = flowView._getFlowRightRankView();
                if (rightRankView != null) 
                {
                    var rightRankViewSize = rightRankView._measure(render, suggestedSize)._size;

                    if (rightRankSize == null) 
                    {
                        rightRankSize = DrawingFactory.buildSize(0, 0);
                    }

                    rightRankSize.width = GrapeCity.DataVisualization.TypeScript.Math.max(rightRankSize.width, rightRankViewSize.width);
                    rightRankSize.height = GrapeCity.DataVisualization.TypeScript.Math.max(rightRankSize.height, rightRankViewSize.height);

                }
                if (flowNodeViewTraverseCallback == null) 
                {
                    flowNodeViewTraverseCallback = delegate (IRankflowNodeView view, ITraverseContext context)
                    {
                        var metrics = view._measure(render, suggestedSize);
                        // A node view whose measure returns null does not affect plotSize.
                        if (metrics != null)
                        {
                            var size = metrics._size;
                            plotSize.width = GrapeCity.DataVisualization.TypeScript.Math.max(plotSize.width, size.width);
                            plotSize.height = GrapeCity.DataVisualization.TypeScript.Math.max(plotSize.height, size.height);
                        }
                    };
                }
                flowView._traverseNodeView(flowNodeViewTraverseCallback, null);
            }
            if (_titleView != null) 
            {
                var titleViewSize = _titleView._measure(render, suggestedSize)._size;
                // The plot title is a single view, so its size is taken as it is rather than as a
                // maximum.
                titleSize = titleViewSize;
            }
            foreach (var view in _categoryTitleViews)
            {
                var viewSize = view._measure(render, suggestedSize)._size;

                if (categoryTitleSize == null)
                {
                    categoryTitleSize = DrawingFactory.buildSize(0, 0);
                }

                categoryTitleSize.height = GrapeCity.DataVisualization.TypeScript.Math.max(categoryTitleSize.height, viewSize.height);
                categoryTitleSize.width = GrapeCity.DataVisualization.TypeScript.Math.max(categoryTitleSize.width, viewSize.width);
            }
            // The gathered sizes go to the metrics result, and a null entry means no view of that
            // kind was present.
            return new _RankflowPlotViewMetricsResult(suggestedSize, (plotSize != null && plotSize.width >= 0 && plotSize.height >= 0) ? plotSize : null, headRankSize, leftRankSize, rightRankSize, titleSize, categoryTitleSize, flowTitleSize);
        }

        #endregion

        /// <summary>
        /// Visits the flow views in series order, and stopping depends on the context's
        /// cancellation.
        /// </summary>
        public void _traverseRankflowFlowView<TContext>(ITraverseCallbackWithContext<IRankflowFlowView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<IRankflowFlowView, IRankflowFlowView, TContext>(callback, _seriesViews, context);
        }

        /// <summary>
        /// Visits the category title views in category order.
        /// </summary>
        public void _traverseRankflowCategoryTitleView<TContext>(ITraverseCallbackWithContext<IRankflowLabelView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<IRankflowLabelView, IRankflowLabelView, TContext>(callback, _categoryTitleViews, context);
        }

        /// <summary>
        /// May return null when no title option was configured.
        /// </summary>
        public IRankflowLabelView _getRankflowTitleView() 
        {
            return _titleView;
        }
    }
}
