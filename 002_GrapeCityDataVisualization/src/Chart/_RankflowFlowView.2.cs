/*
 * Models one flow in a rankflow plot as a parallel line series whose points are rankflow node
 * views. The constructor stores the flow's rank and then, for each of four label scopes (head
 * rank, title, left rank, right rank), finds the first matching data label definition. It
 * evaluates that definition's template against this flow and builds a label view, or leaves the
 * view null when the plot has no such definition. Curves are built as _RankflowFlowSeriesCurve
 * objects whose segments come from one lazily created static callback. Getters expose the rank,
 * the four label views and a traversal over the node views.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowFlowView : _LineParalleSeriesView<IRankflowPlotView, IRankflowNodeView, IParallelSeriesData>,
    IRankflowFlowView
    {
        /// <summary>
        /// Static, so it is created on the first call to _createSeriesCurveSegmentCallback and then
        /// shared by every flow view.
        /// </summary>
        private static ICreateSeriesCurveSegmentCallback<IRankflowNodeView, ILineAspectSeriesCurveSegment> _gCreateSeriesCurveSegmentCallback;
        /// <summary>
        /// Built once per flow from the default built-in formatting builders and the plot's plugin
        /// collection; each template evaluation reuses it.
        /// </summary>
        private readonly IStringFormatting _stringFormat_titleView;
        private readonly int _rankValue;
        private IRankflowLabelView _rankflowFlowHeadRankView;
        private IRankflowLabelView _rankflowFlowTitleView;
        private IRankflowLabelView _rankflowFlowLeftRankView;
        private IRankflowLabelView _rankflowFlowRightRankView;
        public _RankflowFlowView(IRankflowPlotView plotView,IParallelSeriesData flowDataModel,int rankValue)
:base(plotView,flowDataModel)
        {
            _rankValue = rankValue;
            _stringFormat_titleView = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _getPlotView()._getDefinition()._pluginCollection);



            // Every scope follows the same pattern: when the option has no template, the flow's
            // _title is used as the template text.
            var headRankTextConfigOption = this._findDataLabelConfigOption(DataLabelScope.RankflowFlowHeadRank);
            if (headRankTextConfigOption != null)
            {
                var template = this._syntaxEvaluate(headRankTextConfigOption, _title);
                this._rankflowFlowHeadRankView = this._createFlowHeadRankView(template, headRankTextConfigOption);
            }
            else
            {
                this._rankflowFlowHeadRankView = null;
            }

            var titleTextConfigOption = this._findDataLabelConfigOption(DataLabelScope.RankflowFlowTitle);
            if (titleTextConfigOption != null)
            {
                var template = this._syntaxEvaluate(titleTextConfigOption, _title);
                this._rankflowFlowTitleView = this._createFlowTitleView(template, titleTextConfigOption);
            }
            else
            {
                this._rankflowFlowTitleView = null;
            }

            var leftRankTextConfigOption = this._findDataLabelConfigOption(DataLabelScope.RankflowFlowLeftRank);
            if (leftRankTextConfigOption != null)
            {
                var template = this._syntaxEvaluate(leftRankTextConfigOption, _title);
                this._rankflowFlowLeftRankView = this._createFlowRankView(template, leftRankTextConfigOption);
            }
            else
            {
                this._rankflowFlowLeftRankView = null;
            }

            var rightRankTextConfigOption = this._findDataLabelConfigOption(DataLabelScope.RankflowFlowRightRank);
            if (rightRankTextConfigOption != null)
            {
                var template = this._syntaxEvaluate(rightRankTextConfigOption, _title);
                this._rankflowFlowRightRankView = this._createRightRankView(template, rightRankTextConfigOption);
            }
            else
            {
                this._rankflowFlowRightRankView = null;
            }
        }
        private IRankflowLabelView _createFlowHeadRankView(string flowHeadRank, GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption flowHeadRankOption)
        {

            return new _RankflowFlowHeadRankView(this, flowHeadRank, flowHeadRankOption);
        }
        private IRankflowLabelView _createFlowTitleView(string flowTitle, GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption flowTitleOption)
        {
            return new _RankflowFlowTitleView(this, flowTitle, flowTitleOption);
        }
        private IRankflowLabelView _createFlowRankView(string flowRank, GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption flowRankOption)
        {
            return new _RankflowFlowRankView(this, flowRank, flowRankOption);
        }
        private IRankflowLabelView _createRightRankView(string rightRank, GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption rightRankOption)
        {
            return new _RankflowFlowRankView(this, rightRank, rightRankOption);
        }
        private GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption _findDataLabelConfigOption(string scope)
        {
            // Definitions are scanned in order and the first whose option both has the requested
            // scope and is a rankflow text option wins, so any later duplicates for that scope are
            // ignored; null is returned when none match.
            foreach (var item in _owner._getDefinition()._dataLabelDefinitions())
            {
                var option = item._getDataLabelOption();
                if (option.scope == scope && (option is GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption))
                {
                    return (GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption)item._getDataLabelOption();
                }
            }
            return null;
        }
        private string _syntaxEvaluate(GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption textOption, string defaultTemplate)
        {
            // For example, an option whose template is null makes the flow's _title itself the
            // template that gets parsed and evaluated.
            var template = textOption != null && textOption.template != null ? textOption.template : defaultTemplate;

            var se = _TemplateSyntaxEngine._defaultSyntaxEngine();

            var expression = se.parse(template);

            var format = (textOption != null ? textOption.format : null);

            // The context combines this flow, the option's format (null when absent) and the
            // flow's formatting object.
            dd context = new dd(this, format, _stringFormat_titleView);

            IPlotDefinition plotDefinition = _getPlotView()._getDefinition();
            var plugins = plotDefinition._plotConfigOption.plugins;
            var pluginCollection = plotDefinition._pluginCollection;
            // Evaluation also receives the plot's configured plugins and its plugin collection, so
            // templates can use them.
            return se.evaluate(expression, context, plugins, pluginCollection);
        }
        protected override IStyleSplitSeriesCurve _createSeriesCurve(List<IRankflowNodeView> pointViews, ICreateSeriesCurveSegmentCallback<IRankflowNodeView, ILineAspectSeriesCurveSegment> curveSegmentCallback)
        {
            return new _RankflowFlowSeriesCurve(this, pointViews, curveSegmentCallback);
        }
        protected override GrapeCity.DataVisualization.Options.ShowNulls _getShowNulls()
        {
            return GrapeCity.DataVisualization.Options.ShowNulls.drop;
        }
        protected override GrapeCity.DataVisualization.Options.ShowNulls _getShowNaNs()
        {
            return GrapeCity.DataVisualization.Options.ShowNulls.drop;
        }
        protected override IRankflowNodeView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            return new _RankflowNodeView(this, categoryValue, pointDataModel, null);
        }
        protected override ICreateSeriesCurveSegmentCallback<IRankflowNodeView, ILineAspectSeriesCurveSegment> _createSeriesCurveSegmentCallback()
        {
            // The check and assignment are not guarded by a lock, so the cached callback is
            // created on first use and reused afterwards.
            var v = _RankflowFlowView._gCreateSeriesCurveSegmentCallback;
            if ((v == null))
            {
                v = new ICreateSeriesCurveSegmentCallback<IRankflowNodeView, ILineAspectSeriesCurveSegment>(_RankflowFlowView._createSeriesCurveSegment);
                _RankflowFlowView._gCreateSeriesCurveSegmentCallback = v;
            }
            return v;
        }
        private static ILineAspectSeriesCurveSegment _createSeriesCurveSegment(ISeriesCurve curve, List<IRankflowNodeView> pointViews, IStyle style)
        {

            return new _RankflowFlowCurveSegment(curve, pointViews, style);
        }
        protected override void _applyColor(IStyle style)
        {
            // The stroke is captured before the base applies its color. If the base replaced the
            // stroke with a different object, fill is set to the new stroke, so a flow colored red
            // ends with red fill as well. If the stroke object is unchanged, fill is left as the
            // base left it.
            var fill = style.stroke;
            base._applyColor(style);

            if ((object)fill != (object)style.stroke)
            {
                style.fill = style.stroke;
            }
        }

        /// <summary>
        /// Empty override, so data point line style options are not applied to a flow.
        /// </summary>
        protected override void _applyDataPointLineStyleOption(IStyle style, IRenderContext context, GrapeCity.DataVisualization.Options.IDataPointStyleOption pointStyleOption)
        {

        }
        public int _getRankValue()
        {
            return _rankValue;
        }
        public IRankflowLabelView _getFlowTitleView()
        {
            return _rankflowFlowTitleView;
        }
        public IRankflowLabelView _getFlowHeadRankView()
        {
            return _rankflowFlowHeadRankView;
        }

        public IRankflowLabelView _getFlowLeftRankView()
        {
            return _rankflowFlowLeftRankView;
        }

        public IRankflowLabelView _getFlowRightRankView()
        {
            return _rankflowFlowRightRankView;
        }

        public void _traverseNodeView<TContext>(ITraverseCallbackWithContext<IRankflowNodeView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, _getPointViews(), context, false);
        }
    }
}
/// <summary>
/// Series curve for a rankflow flow that adds fill and fill opacity to the symbol style comparison
/// used by the base curve. Both styles must first pass the base comparison. When both are present,
/// their fill colors and fill opacities must match. When only one is present, the styles count as
/// equal only if that one has no fill and no fill opacity. When both are null, they are equal.
/// </summary>
internal class _RankflowFlowSeriesCurve : GrapeCity.DataVisualization.Chart._SeriesCurve<GrapeCity.DataVisualization.Chart.ILineSeriesGraphicShapeView, GrapeCity.DataVisualization.Chart.IRankflowNodeView, GrapeCity.DataVisualization.Chart.ILineAspectSeriesCurveSegment>
{
    public _RankflowFlowSeriesCurve(GrapeCity.DataVisualization.Chart.ILineSeriesGraphicShapeView seriesView, System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IRankflowNodeView> pointViews, GrapeCity.DataVisualization.Chart.ICreateSeriesCurveSegmentCallback<GrapeCity.DataVisualization.Chart.IRankflowNodeView, GrapeCity.DataVisualization.Chart.ILineAspectSeriesCurveSegment> curveSegmentCallback) : base(seriesView, pointViews, curveSegmentCallback)
    {

    }
    protected override bool _isSymbolPointStyleEquals(GrapeCity.DataVisualization.Chart.IStyle style, GrapeCity.DataVisualization.Chart.IStyle otherStyle)
    {
        if (!base._isSymbolPointStyleEquals(style, otherStyle)) { return false; }
        if (style != null && otherStyle != null)
        {
            if (!_colorEquals(style.fill, otherStyle.fill)) { return false; }
            return style.fillOpacity == otherStyle.fillOpacity;
        }
        if (style != null)
        {
            if (style.fill == null) { return !style.fillOpacity.HasValue; }
            return false;
        }
        if (otherStyle != null)
        {
            if (otherStyle.fill == null) { return !otherStyle.fillOpacity.HasValue; }
            return false;
        }
        return true;
    }
}
