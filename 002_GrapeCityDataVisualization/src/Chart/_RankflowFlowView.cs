/*
 * Represents one flow of a rankflow plot. It stores the flow's rank value, creates a node view per
 * point and the curve joining them, and owns up to four optional text labels: head rank, title,
 * left rank and right rank. A label is created only when the plot defines a data-label option with
 * the matching scope, and its text comes from evaluating a template against this flow. Null and
 * NaN values are treated as zeros, the fill follows a changed stroke, and getters expose the
 * labels, the rank value and a traversal over the node views.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _RankflowFlowView
    /// </summary>
    public class _RankflowFlowView<TOwnerView> : _BaseLineParalleSeriesView<
        IRankflowPlotDefinition,
        TOwnerView,
        IParallelSeriesData,
        IRankflowNodeView
    >, IRankflowFlowView
    where TOwnerView : class,
        IRankflowPlotView,
        IWithDefinition<IRankflowPlotDefinition>
    {
        #region fileds
        /// <summary>
        /// Set once in the constructor and only read back through _getRankValue.
        /// </summary>
        readonly int _rankValue;
        readonly IStringFormatting _stringFormatting;

        IRankflowLabelView _flowHeadRankView;
        IRankflowLabelView _flowTitleView;
        IRankflowLabelView _flowLeftRankView;
        IRankflowLabelView _flowRightRankView;

        #endregion

        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotView"></param>
        /// <param name="flowDataModel"></param>
        /// <param name="rankValue"></param>
        public _RankflowFlowView(
            TOwnerView plotView,
            IParallelSeriesData flowDataModel,
            int rankValue
        ) : base(plotView, flowDataModel)
        {
            _rankValue = rankValue;
            // Built once per flow from the default built-in format builders and the plot's plugin
            // collection. It is then passed into every template evaluation in _getText.
            _stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()
                ._stringFormating(null, _getPlotView()._getPlotDefinition()._pluginCollection);

            //flow rank label 
            var flowHeadRankText = _getRankTextOption("flow_head_rank");
            // The option must have the exact scope "flow_head_rank". Without one, this field stays
            // null and _getFlowHeadRankView returns null, so callers must handle a missing label.
            _flowHeadRankView = flowHeadRankText != null
                ?  _createFlowHeadRankView(_getText(flowHeadRankText, _getDefinition()._getDefaultRankTempalte()), flowHeadRankText)
                : null;

            //flow title label 
            var flowTitleText = _getRankTextOption("flow_title");
            // The title is the only label that falls back to the default title template instead of
            // the default rank template.
            _flowTitleView = flowTitleText != null
                ?  _createFlowTitleView(_getText(flowTitleText, _getDefinition()._getDefaultTitleTempalte()), flowTitleText)
                : null;

            //left rank label
            var leftRankText = _getRankTextOption("left_rank");
            // The left and right rank labels use the same view type and differ only in their
            // option and text.
            _flowLeftRankView = leftRankText != null
                ?  _createFlowLeftRankView(_getText(leftRankText, _getDefinition()._getDefaultRankTempalte()), leftRankText)
                : null;

            //right rank label
            var rightRankText = _getRankTextOption("right_rank");
            _flowRightRankView = rightRankText != null
                ?  _createFlowRightRankView(_getText(rightRankText, _getDefinition()._getDefaultRankTempalte()), rightRankText)
                : null;

        }

        #endregion

        #region private method

        /// <summary>
        /// _createFlowHeadRankView
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textOption"></param>
        /// <returns></returns>
        IRankflowLabelView _createFlowHeadRankView(string text, IRankflowPlotConfigTextOption textOption)
        {
            // The head rank uses its own view type, unlike the left and right rank labels.
            return new _RankflowFlowHeadRankView(this, text, textOption);
        }

        /// <summary>
        /// _createFlowTitleView
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textOption"></param>
        /// <returns></returns>
        IRankflowLabelView _createFlowTitleView(string text, IRankflowPlotConfigTextOption textOption)
        {
            return new _RankflowFlowTitleView(this, text, textOption);
        }

        /// <summary>
        /// _createFlowLeftRankView
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textOption"></param>
        /// <returns></returns>
        IRankflowLabelView _createFlowLeftRankView(string text, IRankflowPlotConfigTextOption textOption)
        {
            return new _RankflowFlowRankView(this, text, textOption);
        }

        /// <summary>
        /// _createFlowRightRankView
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textOption"></param>
        /// <returns></returns>
        IRankflowLabelView _createFlowRightRankView(string text, IRankflowPlotConfigTextOption textOption)
        {
            return new _RankflowFlowRankView(this, text, textOption);
        }

        /// <summary>
        /// _getRankTextOption
        /// </summary>
        /// <param name="scope"></param>
        /// <returns></returns>
        IRankflowPlotConfigTextOption _getRankTextOption(string scope) {
            // Scans the plot's data-label definitions in order and returns the first option that
            // has the exact scope and is a rankflow text option. A later option with the same
            // scope is never reached, and no match returns null.
            foreach (var dataLabelDefinition in _owner._getPlotDefinition()._dataLabelDefinitions())
            {
                var dataLabelOption = dataLabelDefinition._getDataLabelOption();
                if (dataLabelOption.scope == scope && dataLabelOption is IRankflowPlotConfigTextOption)
                {
                    return (IRankflowPlotConfigTextOption)dataLabelDefinition._getDataLabelOption();
                }
            }
            return null;
        }

        /// <summary>
        /// _getText
        /// </summary>
        /// <param name="rankFlowTextOption"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        string _getText(IRankflowPlotConfigTextOption rankFlowTextOption, string template)
        {
            // The option's own template wins. The passed default is used only when the option or
            // its template is null, so a left_rank option without a template renders from
            // _getDefaultRankTempalte().
            var textTemplate = rankFlowTextOption?.template != null
                ? rankFlowTextOption.template
                : template;
            _TemplateSyntaxEngine templateSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntaxExpression = templateSyntaxEngine.parse(textTemplate);
            IFormatOption formatOption = rankFlowTextOption != null ? rankFlowTextOption.format : null;
            // Template values are resolved against this flow through a layouted context. The
            // context carries the option's format (null when there is no option) and the shared
            // string formatting.
            var valueProvider = new _RankflowFlowLayoutedContext(this, formatOption, _stringFormatting);
            var plotOption = _getPlotView()._getPlotDefinition();
            // Plugins and functions from the plot definition are handed to the evaluation. Both
            // become null when the plot definition is null.
            var plugins = plotOption?._plotConfigOption.plugins;
            var functions = plotOption?._pluginCollection;
            return templateSyntaxEngine.evaluate(syntaxExpression, valueProvider,plugins,functions);
        }

        #endregion

        #region override method
        /// <summary>
        /// _createSeriesCurve
        /// </summary>
        /// <param name="pointViews"></param>
        /// <returns></returns>
        protected override ISeriesCurve<IRankflowNodeView, ILineAspectSeriesCurveSegment<IRankflowNodeView>> _createSeriesCurve(List<IRankflowNodeView> pointViews){
            // The curve receives this flow and the full node list. Segment creation and node style
            // comparison are handled by _RankflowFlowCurve.
            return new _RankflowFlowCurve(this, pointViews);
        }

        /// <summary>
        /// _getShowNulls
        /// </summary>
        /// <returns></returns>
        protected override ShowNulls _getShowNulls() { 
            // Null point values are treated as zeros, and the override below applies the same rule
            // to NaN values.
            return ShowNulls.Zeros; 
        }

        /// <summary>
        /// _getShowNaNs
        /// </summary>
        /// <returns></returns>
        protected override ShowNulls _getShowNaNs() { 
            return ShowNulls.Zeros; 
        }
        
        /// <summary>
        /// _createPointView
        /// </summary>
        /// <param name="categoryValue"></param>
        /// <param name="pointDataModel"></param>
        /// <returns></returns>
        protected override IRankflowNodeView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            // Each node view is created with this flow as its owner, together with its category
            // value and point data.
            return new _RankflowNodeView<_RankflowFlowView<TOwnerView>>(this, categoryValue, pointDataModel);
        }

        /// <summary>
        /// _applyColor
        /// </summary>
        /// <param name="style"></param>
        protected override void _applyColor(IStyle style)  
        {
            // The stroke is saved before the base color pass. If that pass leaves a different
            // stroke, fill copies it; if the stroke is unchanged, fill is left as it was.
            var oldStroke = style.stroke;
            base._applyColor(style);
            //stroke was set by the plot view color, fill follows it
            if (oldStroke != style.stroke)
            {
                style.fill = style.stroke;
            }
        }

        /// <summary>
        /// _applyDataPointLineStyleOption
        /// </summary>
        /// <param name="style"></param>
        /// <param name="context"></param>
        /// <param name="pointStyleOption"></param>
        protected override void _applyDataPointLineStyleOption(IStyle style, IRenderContext context, IDataPointStyleOption pointStyleOption){ }

        #endregion

        #region public method
        /// <summary>
        /// _getRankValue
        /// </summary>
        /// <returns></returns>
        public int _getRankValue()
        {
            return _rankValue;
        }

        /// <summary>
        /// _getFlowHeadRankView
        /// </summary>
        /// <returns></returns>
        public IRankflowLabelView _getFlowHeadRankView()
        {
            return _flowHeadRankView;
        }

        /// <summary>
        /// _getFlowTitleView
        /// </summary>
        /// <returns></returns>
        public IRankflowLabelView _getFlowTitleView()
        {
            return _flowTitleView;
        }

        /// <summary>
        /// _getFlowLeftRankView
        /// </summary>
        /// <returns></returns>
        public IRankflowLabelView _getFlowLeftRankView()
        {
            return _flowLeftRankView;
        }

        /// <summary>
        /// _getFlowRightRankView
        /// </summary>
        /// <returns></returns>
        public IRankflowLabelView _getFlowRightRankView()
        {
            return _flowRightRankView;
        }

        /// <summary>
        /// _traverseNodeView
        /// </summary>
        /// <typeparam name="TContext"></typeparam>
        /// <param name="callback"></param>
        /// <param name="context"></param>
        public void _traverseNodeView<TContext>(ITraverseCallbackWithContext<IRankflowNodeView, TContext> callback, TContext context)
           where TContext : ITraverseContext
        {
            // Walks the current point views in order with the given callback and context through
            // the shared traverse utility.
            _TraverseUtility._traverseArrayWithTraverseContext<IRankflowNodeView, IRankflowNodeView, TContext>(callback, _getPointViews(), context);
        }

        #endregion

    }
}
