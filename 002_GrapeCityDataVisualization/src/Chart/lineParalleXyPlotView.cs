/*
 * Provides the series and point views for parallel line plots and rankflow plots.
 * _LineXyParalleSeriesView only chooses its point view type. _RankflowFlowView turns one series
 * into a flow of rankflow node views joined by a _RankflowCurve, and in its constructor resolves
 * up to four label views (head rank, title, left rank, right rank) by finding data-label options
 * by scope and evaluating their templates. Each _RankflowNodeView is a rectangle assigned through
 * _setRect; its visibility, location, shape, hit test and drawing are all derived from that
 * rectangle, and its center is cached until the shape changes. _RankflowNodeDataLabelView measures
 * node labels with an optional width cap and places them through the default rankflow layout
 * policy, applying an optional rotation angle afterwards.
 */
using System;
using System.Collections.Generic;
using PixΩ = System.Double;
using colorΩ = System.String;
using fontΩ = System.String;
using int8Ω = System.SByte;
using intΩ = System.Int32;
using int16Ω = System.Int16;
using int32Ω = System.Int32;
using int64Ω = System.Int64;
using lengthΩ = System.Double;
using int53Ω = System.Int64;
using intptrΩ = System.Int64;
using int12Ω = System.Int64;
using float32Ω = System.Double;
using uint8Ω = System.Byte;
using uintΩ = System.UInt32;
using uint16Ω = System.UInt16;
using uint32Ω = System.UInt32;
using uint64Ω = System.UInt64;
using uint53Ω = System.UInt64;
using uintptrΩ = System.UInt64;
using uint12Ω = System.UInt64;
using VamUtils;
using static VamUtils.Utils;
using BuildInStringFormat = System.String;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Core;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Annotations;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Utilities;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Series view for the XY parallel plot; apart from its point view type it uses the base
    /// line-series behaviour unchanged.
    /// </summary>
    public class _LineXyParalleSeriesView<TOwnerView> : _BaseLineParalleSeriesView<IParallelPlotDefinition, TOwnerView, IParallelSeriesData, ISymbolParallelPointView> where TOwnerView : class, IXyParallelPlotView, IWithDefinition<IParallelPlotDefinition>
    {
        public _LineXyParalleSeriesView(TOwnerView plotView, IParallelSeriesData series) : base(plotView, series)
		{

        }

        /// <summary>
        /// Each category value of the series gets a _LineXyParallelPointView owned by this series
        /// view.
        /// </summary>
        protected override ISymbolParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            return new _LineXyParallelPointView<_LineXyParalleSeriesView<TOwnerView>>(this, categoryValue, pointDataModel);
        }
    }
    /// <summary>
    /// One flow of a rankflow plot: a series of node views linked by a curve, plus optional label
    /// views for the flow's head rank, title and left and right ranks.
    /// </summary>
    public class _RankflowFlowView<TOwnerView> : _BaseLineParalleSeriesView<IRankflowPlotDefinition, TOwnerView, IParallelSeriesData, IRankflowNodeView>, IRankflowFlowView where TOwnerView : class, IRankflowPlotView, IWithDefinition<IRankflowPlotDefinition>
    {

        /// <summary>
        /// Stored unchanged from the constructor argument and returned by _getRankValue.
        /// </summary>
        private readonly intΩ _rankValue;
        /// <summary>
        /// Built once per flow and passed into every template evaluation done by _getFinalTemplate.
        /// </summary>
        private readonly IStringFormatting _stringFormatting;
        /// <summary>
        /// Each label view field stays null when no data-label definition with the matching scope
        /// and a rankflow text option exists.
        /// </summary>
        private IRankflowLabelView? _flowHeadRankView;
        private IRankflowLabelView? _flowTitleView;
        private IRankflowLabelView? _flowLeftRankView;
        private IRankflowLabelView? _flowRightRankView;
        public _RankflowFlowView(TOwnerView plotView, IParallelSeriesData flowDataModel, intΩ rankValue) : base(plotView, flowDataModel)
        {
            _rankValue = rankValue;
            // This must be assigned before the label views below are built, because
            // _getFinalTemplate hands _stringFormatting to the template setup.
            _stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._getPlotView()._getPlotDefinition()._pluginCollection);

            // The head rank and the left and right rank labels fall back to the definition's
            // default rank template; only the title label falls back to the default title
            // template.
            var flowHeadRankOption = _findDefaultDataLabelOption(DataLabelScopes.FlowHead);
            _flowHeadRankView = flowHeadRankOption != null ? _createFlowHeadRankView(_getFinalTemplate(flowHeadRankOption, _getDefinition()._getDefaultRankTempalte()), flowHeadRankOption) : null;

            var flowTitleOption = _findDefaultDataLabelOption(DataLabelScopes.FlowTitle);
            _flowTitleView = flowTitleOption != null ? _createFlowTitleView(_getFinalTemplate(flowTitleOption, _getDefinition()._getDefaultTitleTempalte()), flowTitleOption) : null;

            var flowLeftRankOption = _findDefaultDataLabelOption(DataLabelScopes.FlowLeftRank);
            _flowLeftRankView = flowLeftRankOption != null ? _createFlowLeftRankView(_getFinalTemplate(flowLeftRankOption, _getDefinition()._getDefaultRankTempalte()), flowLeftRankOption) : null;

            var flowRightRankOption = _findDefaultDataLabelOption(DataLabelScopes.FlowRightRank);
            _flowRightRankView = flowRightRankOption != null ? _createFlowRightRankView(_getFinalTemplate(flowRightRankOption, _getDefinition()._getDefaultRankTempalte()), flowRightRankOption) : null;
        }

        private IRankflowLabelView? _createFlowHeadRankView(string content, IRankflowPlotConfigTextOption option)
        {
            return new _RankflowFlowHeadRankView(this, content, option);
        }

        private IRankflowLabelView? _createFlowTitleView(string content, IRankflowPlotConfigTextOption option)
        {
            return new _RankflowFlowTitleView(this, content, option);
        }

        /// <summary>
        /// The left and right rank labels share the _RankflowFlowRankView type and differ only in
        /// the content and option passed in.
        /// </summary>
        private IRankflowLabelView? _createFlowLeftRankView(string content, IRankflowPlotConfigTextOption option)
        {
            return new _RankflowFlowRankView(this, content, option);
        }

        private IRankflowLabelView? _createFlowRightRankView(string content, IRankflowPlotConfigTextOption option)
        {
            return new _RankflowFlowRankView(this, content, option);
        }

        /// <summary>
        /// Scans the plot's data-label definitions in order and returns the first whose option has
        /// the requested scope and is a rankflow text option; a matching scope on an option of
        /// another type is skipped, and null is returned when nothing matches.
        /// </summary>
        private IRankflowPlotConfigTextOption? _findDefaultDataLabelOption(string scope)
        {
            foreach (var dl in _owner._getPlotDefinition()._dataLabelDefinitions())
            {
                var option = dl._getDataLabelOption();
                if (option.scope == scope && (option is IRankflowPlotConfigTextOption textOption))
                    return (IRankflowPlotConfigTextOption)dl._getDataLabelOption();
            }

            return null;
        }

        /// <summary>
        /// Uses option.template when it is set and otherwise the given default. The template is
        /// parsed and then evaluated against a setup bound to this flow view, the option's format
        /// and the shared string formatting, together with the plot's plugins.
        /// </summary>
        private string _getFinalTemplate(IRankflowPlotConfigTextOption? option, string defaultRankTempalte)
        {
            var template = option == null || option.template == null ? defaultRankTempalte : option.template;
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntaxExpression = syntaxEngine.parse(template);
            var format = option != null ? option.format : null;
            var setup = new _ParallPointDataLabelTitleTemplateSetup(this, format, _stringFormatting);
            var plotDefinition = _getPlotView()._getPlotDefinition();
            var plugins = plotDefinition._plotConfigOption.plugins;
            var pluginCollection = plotDefinition._pluginCollection;
            return syntaxEngine.evaluate(syntaxExpression, setup, plugins, pluginCollection);
        }

        /// <summary>
        /// Node views are joined by a rankflow-specific curve instead of the base line curve.
        /// </summary>
        protected override ISeriesCurve<IRankflowNodeView, ILineAspectSeriesCurveSegment<IRankflowNodeView>> _createSeriesCurve(List<IRankflowNodeView> pointViews)
        {
            return new _RankflowCurve(this, pointViews);
        }

        /// <summary>
        /// Both null values and NaN values are reported as ShowNulls.LinkData for flows, overriding
        /// whatever the base class would choose.
        /// </summary>
        protected override ShowNulls _getShowNulls()
        {
            return ShowNulls.LinkData;
        }

        protected override ShowNulls _getShowNaNs()
        {
            return ShowNulls.LinkData;
        }

        protected override IRankflowNodeView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            return new _RankflowNodeView<_RankflowFlowView<TOwnerView>>(this, categoryValue, pointDataModel);
        }

        /// <summary>
        /// The stroke reference is captured before the base call so the code can tell whether the
        /// base replaced it; only then is the fill set to the new stroke so that fill and outline
        /// share the flow's color, and otherwise the fill is left as it is.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var stroke = style.stroke;
            base._applyColor(style);

            if (!object.ReferenceEquals(stroke, style.stroke))
            {
                style.fill = style.stroke;
            }
        }

        /// <summary>
        /// The base implementation is not called, so per-point line style options are not applied
        /// to a flow's style.
        /// </summary>
        protected override void _applyDataPointLineStyleOption(IStyle style, IRenderContext context, IDataPointStyleOption? pointStyleOption)
        {

        }

        public int _getRankValue()
        {
            return _rankValue;
        }

        public IRankflowLabelView? _getFlowHeadRankView()
        {
            return _flowHeadRankView;
        }

        public IRankflowLabelView? _getFlowTitleView()
        {
            return _flowTitleView;
        }

        public IRankflowLabelView? _getFlowLeftRankView()
        {
            return _flowLeftRankView;
        }

        public IRankflowLabelView? _getFlowRightRankView()
        {
            return _flowRightRankView;
        }

        /// <summary>
        /// Visits this flow's node views in point-view order, passing the caller's context to the
        /// callback.
        /// </summary>
        public void _traverseNodeView<TContext>(ITraverseCallbackWithContext<IRankflowNodeView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._getPointViews(), context, false);
        }
    }
    /// <summary>
    /// Data label shown on a rankflow node; its text is always centred horizontally and laid out
    /// relative to the node's bounding rectangle.
    /// </summary>
    public class _RankflowNodeDataLabelView<TPointView, TOption> : _BaseDataPointLabelView<TPointView, TOption>, IRankflowLabelView where TPointView : class, IRankflowNodeView where TOption : class, IRankflowPlotConfigTextOption
    {
        public _RankflowNodeDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        public ITextView _getTextView()
        {
            return _textView();
        }

        public IRankflowPlotConfigTextOption _getTextOption()
        {
            // The cast cannot fail, because TOption is constrained to
            // IRankflowPlotConfigTextOption.
            return (IRankflowPlotConfigTextOption)_option;
        }

        protected override HAlign _hAlign()
        {
            return HAlign.Center;
        }


        /// <summary>
        /// Starts from the base default style and only replaces the text fill colour with "#33f".
        /// </summary>
        protected override IStyle _createDefaultStyle()
        {
            var style = base._createDefaultStyle();
            style.textFill = "#33f";
            return style;
        }

        /// <summary>
        /// A clone is measured so the caller's size object is not modified. Only the width is
        /// capped: with a suggested width of 200 and maxWidth 80 the label is measured at width 80,
        /// while a maxWidth of 300 leaves 200; the height is passed through as given.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var suggestedSizeClone = suggestedSize.clone();
            if (_option.maxWidth != null)
            {
                suggestedSizeClone.width = Math.min(suggestedSizeClone.width, _option.maxWidth.Value);
            }

            return base._measure(render, suggestedSizeClone);
        }

        /// <summary>
        /// Labels of hidden nodes are not laid out at all; a node without a positive-size rectangle
        /// counts as hidden.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (_pointView._isVisible() == false)
            {
                return;
            }
            // The label is measured against a fixed 32 by 32 suggested size rather than the node's
            // rectangle, and that size is handed to the layout policy.
            var size = _measure(render, DrawingFactory.buildSize(32, 32))._size;
            {
                    _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, _pointView._getBoundingRectangle(), context,this, size);

                {
                    {
                        {
                            // The angle option is in degrees and converted to radians. The text
                            // location is then set to the centre of the text rectangle produced by
                            // the layout policy, so this step must run after the layout call
                            // above.
                            if (_option.angle != null)
                            {
                                var angle = _Utility._degreeToRadian((double)_option.angle);
                                _setTextAngle(angle);
                                _setTextLocation(this._textView()._getRectangle().center);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Point view for one rankflow node. Its geometry comes entirely from the rectangle given
    /// through _setRect, and while that rectangle is null the node is invisible, has no shape or
    /// location and is never hit.
    /// </summary>
    public class _RankflowNodeView<TOwnerView> : _BaseParallelPointView<IRankflowPlotDefinition, TOwnerView, IPointStyleBuilder>, IRankflowNodeView where TOwnerView : class, IRankflowFlowView, IWithDefinition<IRankflowPlotDefinition>
    {
        /// <summary>
        /// Built lazily by _getTextOption on the first call and reused afterwards.
        /// </summary>
        private IDataLabelOption? _dataLabelOption;
        /// <summary>
        /// Built lazily by _getCurveSegmentStyle and never reset.
        /// </summary>
        private IStyle? _curveStyle;
        /// <summary>
        /// Cached centre of the rectangle, computed by _getLocation and cleared by
        /// _afterShapeChanged.
        /// </summary>
        private IPoint? _location;
        private IRectangle? _rect;

        public _RankflowNodeView(TOwnerView flowView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel) : base(flowView, categoryValue, pointDataModel)
        {
            // The raw value is normalised once at construction: numbers are kept, booleans become
            // 1 or 0, and any other or missing value becomes null.
            var value = _getValue();
            value._updatevalue(_convertToNumber(value.rawValue));
            // Starting with no cached location makes the first _getLocation call compute it from
            // the rectangle.
            this._location = null;
        }

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return new _PointWithSeriesStyleBuilder<_RankflowNodeView<TOwnerView>>();
        }

        private double? _convertToNumber(DataValueType? value)
        {
            if (value == null)
            {
                return null;
            }
            else if (_DataValueTypeUtility._isNumber(value))
            {
                return _DataValueTypeUtility._toNumber(value);
            }
            else if (_DataValueTypeUtility._isBoolean(value))
            {
                return _DataValueTypeUtility._toBool(value) ? 1 : 0;
            }
            else
            {
                return null;
            }
        }

        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        public IRectangle? _getRect()
        {
            return _rect;
        }
        public void _setRect(IRectangle? value)
        {
            _rect = value;
        }

        /// <summary>
        /// The style is recomputed on every call, with the data point's external style applied on
        /// top of the calculated one.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var style = _calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }

        public IRegion? _getClippingRegion()
        {
            return _getClipping();
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            var rect = _getRect();
            if (rect == null)
            {
                return;
            }

            // Every return after beginTransform, including the early return for a shape with
            // nothing to draw, first calls restoreTransform so the transform calls stay paired.
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));
            if (_ColorUtility._isTransparent(render.fill))
            {
                var strokeWidth = render.strokeWidth;
                if (strokeWidth == null || strokeWidth <= 0)
                {
                    // with a transparent fill and no stroke there is nothing to draw
                    render.restoreTransform();
                    return;
                }
            }

            // A missing stroke width counts as 0, which draws the rectangle at its exact bounds;
            // with a width of 2, a rectangle at left 10 and width 40 is drawn at left 11 with
            // width 38.
            var lw = _Utility._toNonNullNumber(render.strokeWidth, 0);

            // the rectangle is inset by half a line width so that the stroke stays within the bounds
            render.drawRect(rect.left + lw / 2, rect.top + lw / 2, rect.width - lw, rect.height - lw, null, null);
            render.restoreTransform();
        }

        /// <summary>
        /// Returns the four corners clockwise from top-left. A width or height of zero or less is
        /// replaced by 24 on a clone, so the node's own rectangle is left unchanged.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var positions = new List<IPoint>();
            var r = _getBoundingRectangle().clone();
            if (r.width <= 0)
            {
                r.width = 24;
            }
            if (r.height <= 0)
            {
                r.height = 24;
            }

            positions.push(DrawingFactory.buildPoint(r.left, r.top));
            positions.push(DrawingFactory.buildPoint(r.right, r.top));
            positions.push(DrawingFactory.buildPoint(r.right, r.bottom));
            positions.push(DrawingFactory.buildPoint(r.left, r.bottom));
            return positions;
        }

        /// <summary>
        /// Returns the cached centre if present; otherwise it computes and caches the rectangle's
        /// centre, or returns null without caching when no rectangle is set.
        /// </summary>
        public override IPoint? _getLocation()
        {
            if (_location != null)
                return _location;
            var rect = _getRect();
            if (rect == null)
                return null;
            var center = rect.center;
            _location = center;
            return center;
        }

        /// <summary>
        /// A rankflow label view is created only when the node has data-label content and the
        /// option is a rankflow text option; every other case falls back to the base label view.
        /// </summary>
        public override IDataLabelView? _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabel = this._dataLabel();
            if (dataLabel != null && option is IRankflowPlotConfigTextOption rankflowOption)
            {
                return new _RankflowNodeDataLabelView<_RankflowNodeView<TOwnerView>, IRankflowPlotConfigTextOption>(this, dataLabel, rankflowOption);
            }
            return base._createDataLabelView(option);
        }

        /// <summary>
        /// A node is visible only with a rectangle of positive width and height; after that the
        /// base visibility rules still apply.
        /// </summary>
        public override bool _isVisible()
        {

            var r = _getRect();
            if (r == null)
            {
                return false;
            }

            if (r.height <= 0)
            {
                return false;
            }

            if (r.width <= 0)
            {
                return false;
            }

            return base._isVisible();
        }

        /// <summary>
        /// Calling _afterShapeChanged after the base layout drops the cached centre, so the next
        /// _getLocation reads the current rectangle.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            _afterShapeChanged();
        }

        protected override void _afterShapeChanged()
        {
            base._afterShapeChanged();
            this._location = null;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            _getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// Only nodes on the current z-level can be hit, and only inside their rectangle. The
        /// point's layout list gets the first chance to answer; otherwise a point hit result is
        /// built and returned unless the prediction's predicate rejects it, in which case the
        /// result is null.
        /// </summary>
        public override IHitTestResult? _hitTest(IPoint point, intΩ currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            if (this._contains(point.x, point.y))
            {
                IPointLayoutListView layoutList = this._pointLayoutListView();
                IHitTestResult? baseHr = layoutList == null ? null : layoutList._hitTest(point, currentZLevel, prediction);
                if (baseHr != null)
                {
                    return baseHr;
                }

                baseHr = this._createPointHitTestResult(point);
                if (prediction != null)
                {
                    if (prediction != null && !prediction.predicate(baseHr))
                    {
                        return null;
                    }
                }
                return baseHr;
            }
            return null;
        }

        /// <summary>
        /// Measurement is delegated to the node's data label view when it is a rankflow label view;
        /// otherwise the result is null.
        /// </summary>
        public IRectangleViewMetricsResult? _measure(IRender render, ISize suggestedSize)
        {
            if (_dataLabelView(null) is IRankflowLabelView labelView)
            {
                return labelView._measure(render, suggestedSize);
            }
            return null;
        }

        /// <summary>
        /// Built once and cached. Rankflow options are cloned through the rankflow clone marker and
        /// other options through the definition's clone. Missing style, format and textStyle are
        /// then filled with new empty options, so all three are non-null in the returned option.
        /// </summary>
        public override IDataLabelOption? _getTextOption()
        {
            if (this._dataLabelOption == null)
            {
                var option = this._getDataLabelOptionFromDataLabelDefinition();
                if (option is IRankflowPlotConfigTextOption rankflowOption)
                {
                    this._dataLabelOption = _RankflowPlotConfigTextOptionCloneMarker._rankflowPlotConfigTextOptionCloneMarker._cloneOf(rankflowOption);
                }
                else
                {
                    this._dataLabelOption = this._getDataLabelDefinition()._cloneOfDataLabelOption();
                }

                if (this._dataLabelOption.style == null)
                {
                    this._dataLabelOption.style = new _StyleOption(null, null);
                }
                if (this._dataLabelOption.format == null)
                {
                    this._dataLabelOption.format = new _FormatOption(null, null);
                }
                if (this._dataLabelOption.textStyle == null)
                {
                    this._dataLabelOption.textStyle = new _TextStyleOption(null, null);
                }
            }
            return this._dataLabelOption;
        }

        /// <summary>
        /// The shape is rebuilt from the rectangle's centre, width and height on every call and is
        /// null without a rectangle.
        /// </summary>
        public override IShape? _shape()
        {
            var rect = _getRect();
            if (rect == null)
            {
                return null;
            }
            return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
        }

        public IRectangle? _getBoundingRectangle()
        {
            var rect = _getRect();
            return rect == null ? null : rect.clone();
        }

        /// <summary>
        /// Built on the first call by the definition's curve segment style policy, which receives
        /// this node, and then reused for every later call.
        /// </summary>
        public IStyle _getCurveSegmentStyle()
        {
            if (this._curveStyle == null)
            {
                this._curveStyle = this._getDefinition()._getCurveSegmentStylePolicy()._buildCurveSegmentStyle(this);
            }

            return this._curveStyle;
        }

        /// <summary>
        /// The X and Y coordinates come from the cached centre and are null when no rectangle is
        /// set.
        /// </summary>
        public double? _getX()
        {
            var point = _getLocation();
            if (point == null)
                return null;
            return point.x;
        }

        public double? _getY()
        {
            var point = _getLocation();
            if (point == null)
                return null;
            return point.y;
        }

        /// <summary>
        /// Containment is tested only against the node's rectangle and is false while no rectangle
        /// is set.
        /// </summary>
        public override bool _contains(PixΩ x, PixΩ y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            var rect = this._getRect();
            if (rect == null)
                return false;
            return rect.contains(point);
        }
    }
}
