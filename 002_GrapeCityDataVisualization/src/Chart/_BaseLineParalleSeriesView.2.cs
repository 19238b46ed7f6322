/*
 * Base view for a parallel-plot series drawn as lines. After base layout it drops filtered point
 * views, splits the rest into runs of connected points and builds one series curve per run;
 * drawing flattens every curve into its segments and draws them under layered styles, and hit
 * testing and containment walk the same segments. `_seriesCurves` starts empty and is rebuilt only
 * in `_layoutContent`, so drawing or containment checks before the first layout see no shapes. The
 * line aspect can be overridden by a rule action and otherwise falls back to the plot
 * configuration.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract partial class
        _BaseLineParalleSeriesView<TDefinition, TOwnerView, TData, TPointView> :
            _BaseParallelSeriesView<TDefinition, TOwnerView, TData, TPointView>,
            ILineParalleSeriesView<TPointView>
        where TDefinition : class, IParallelPlotDefinition
        where TOwnerView : class, IParallelPlotView, IWithDefinition<TDefinition>
        where TData : class, IParallelSeriesData
        where TPointView : class, IParallelPointView, IDataPointXyLocation
    {
        /// <summary>
        /// Built around this view. `queryInterface` hands it out under the `_DisplayablePipeLine`
        /// name, and `_drawView` flushes it inside a transform scope.
        /// </summary>
        private readonly _DisplayablePipeLine _displayablePipeLine;
        /// <summary>
        /// Null means no rule action has set a line aspect, so the `lineAspect` getter falls back
        /// to the plot configuration option.
        /// </summary>
        private LineAspect? _lineAspectValue;
        /// <summary>
        /// Replaced as a whole on every layout, never edited in place; it holds one curve per
        /// connected run of unfiltered points.
        /// </summary>
        private IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> _seriesCurves;

        public _BaseLineParalleSeriesView(TOwnerView plotView, TData series) :
            base(plotView, series)
        {
            _displayablePipeLine = new _DisplayablePipeLine(this);
            _lineAspectValue = null;

            // Starts as an empty array rather than null, so `_getSeriesCurves`, drawing and
            // containment work before any layout has run.
            _seriesCurves = new ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>[0];
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Only the pipeline interface is answered here; every other name is resolved by the
            // base view.
            switch (name)
            {
                case QueryInterfaceName._DisplayablePipeLine:
                    return _displayablePipeLine;
                default:
                    return base.queryInterface(name);
            }
        }

        public void _draw(IRender render, IRenderContext context)
        {
            this._drawSeriesShape(render, context);
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool _cutOff()
        {
            return false;
        }

        /// <summary>
        /// Wraps the coordinates in a point and defers to the segment traversal, so the answer
        /// matches `_hitTest` apart from its rectangle and z-level checks.
        /// </summary>
        public bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);

            return this._seriesShapeContains(point);
        }

        /// <summary>
        /// Factory for one curve per connected run; a derived view can override it to supply
        /// another curve type. The default passes this view as the curve's owner.
        /// </summary>
        protected virtual ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>> _createSeriesCurve(
            List<TPointView> pointViews)
        {
            return new _LineSeriesSeriesCurve<ILineParalleSeriesView<TPointView>, TPointView>(this,
                pointViews);
        }

        protected IStyle _defaultStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        /// <summary>
        /// A `lineAspect` rule value is converted to the `LineAspect` enum. A value that cannot be
        /// converted is ignored and the current setting stays. Other property names go to the base
        /// view.
        /// </summary>
        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        {
            switch (seriesPropertyName)
            {
                case "lineAspect":
                    var lineAspectValue = value._toEnumValueOrNull(typeof(LineAspect));
                    if (lineAspectValue != null)
                    {
                        lineAspect = lineAspectValue.Value._enumValueToEnum<LineAspect>(typeof(LineAspect));
                    }

                    break;
                default:
                    base._setRuleActionValue(seriesPropertyName, value);
                    break;
            }
        }

        /// <summary>
        /// Base layout runs first so the point views have their positions before curves are built
        /// from them.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            _seriesCurves = _buildSeriesCurves(_getPointViews());
        }

        /// <summary>
        /// Filtered points are removed before splitting, so their neighbours become adjacent in the
        /// list and the connection test alone decides whether they join. Example: categories 0, 1,
        /// 2 with point 1 filtered give [p0, p2]; with no Gaps mode they form one curve.
        /// </summary>
        private IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> _buildSeriesCurves(
            List<TPointView> pointViews)
        {
            var result = new List<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>>();
            var filteredPointViews = pointViews.filter(a => a._isFiltered() == false);

            foreach (var pointViewList in _buildShapePointViews(filteredPointViews))
            {
                result.push(_createSeriesCurve(pointViewList));
            }

            return result;
        }

        /// <summary>
        /// Pairs `beginTransform` with `restoreTransform` so anything the pipeline sets on the
        /// render does not leak into later drawing.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            {
                _displayablePipeLine._flush(render, context);
            }
            render.restoreTransform();
        }


        /// <summary>
        /// Splits an ordered list into runs. Each point is added to the current run, and when it is
        /// not connected to the next point the run index advances, so the next point opens a new
        /// list. Order is kept and each point lands in exactly one run. Example: a, b, c, d with
        /// b–c disconnected give [[a, b], [c, d]]; an isolated point becomes a run of one.
        /// </summary>
        protected List<List<TPointView>> _buildShapePointViews(List<TPointView> pointViews)
        {
            if (pointViews.Count == 0)
            {
                return new List<List<TPointView>>();
            }

            var shapePointViews = new List<List<TPointView>>();
            var pointCount = pointViews.Count;

            var shapeIndex = 0;

            for (var index = 0; index < pointCount; index++)
            {
                var pointView = pointViews.get(index);

                if (shapePointViews.Count == shapeIndex)
                {
                    shapePointViews.push(new List<TPointView>());
                }

                shapePointViews.get(shapeIndex).push(pointView);

                if (index < pointCount - 1)
                {
                    var nextPointView = pointViews.get(index + 1);
                    if (_getConnectedStatus(pointView, nextPointView) == false)
                    {
                        shapeIndex += 1;
                    }
                }
            }

            return shapePointViews;
        }

        /// <summary>
        /// Decides whether a line joins two neighbouring points, based on the series' null and NaN
        /// display modes.
        /// </summary>
        protected bool _getConnectedStatus(TPointView pointView, TPointView nextPointView)
        {
            var showNulls = _getShowNulls();
            var showNaNs = _getShowNaNs();

            // When neither nulls nor NaNs are shown as gaps, neighbours are always joined, even
            // when a value is null or NaN.
            if (showNulls != ShowNulls.Gaps && showNaNs != ShowNulls.Gaps)
            {
                return true;
            }

            if ((showNulls) == ShowNulls.Gaps)
            {
                // In null-gap mode, a null value at either end breaks the line.
                if (pointView._getValue()._value() == null || nextPointView._getValue()._value() == null)
                {
                    return false;
                }

                // Consecutive category indices join without further checks. Otherwise the data
                // model's category list is consulted, and the points join only if the next point's
                // category directly follows this one's. Example: indices 0 and 2 with category 1
                // in between break the line.
                if (pointView._getCategoryValue()._getIndex() + 1 != nextPointView._getCategoryValue()._getIndex())
                {
                    var categoryValues =
                        this._owner._getParallelPlotDataModel()._getCategoryValues();
                    var categoryValueIndex = categoryValues.indexOf(pointView._getCategoryValue());
                    if (categoryValues.get(categoryValueIndex + 1) != nextPointView._getCategoryValue())
                    {
                        return false;
                    }
                }
            }

            // The NaN check runs whatever the null mode is, so NaN gaps apply even when nulls are
            // joined.
            if ((showNaNs == ShowNulls.Gaps) &&
                (Functions.isNaN(pointView._getValue()._value()) ||
                 Functions.isNaN(nextPointView._getValue()._value())))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only stroke-related properties are copied from the shape style.
        /// </summary>
        protected void _applyConnectingLineStyle(IStyle style, IStyle shapeStyle)
        {
            _StyleUtility._applyStrokeStyle(style, shapeStyle);
        }

        protected override void _applyDefaultStyle(IStyle style)
        {
            _StyleUtility._applyStyle(style, this._defaultStyle());
        }

        /// <summary>
        /// Stroke is set in layers, each overriding the last: palette default, then series color,
        /// then a gradient when the series data has a gradient color scale.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var defaultColor = _getDefinition()._getPaletteColorProvider()._defaultColor();
            if (defaultColor != null)
            {
                style.stroke = defaultColor;
            }

            var color = this._getSeriesColor();
            if (color != null)
            {
                style.stroke = color;
            }

            var gradientColorScale = this._data._getGradientColorScale();

            if (gradientColorScale != null)
            {
                // Both bounds start at 0, so the range always includes 0. Values 5 and 8 give
                // 0..8; values -3 and -1 give -3..0. Null and NaN values are skipped, and all
                // point views are scanned here, filtered ones included.
                var maxValue = 0.0;
                var minValue = GrapeCity.DataVisualization.TypeScript.Functions.@double(0);

                foreach (var pointView in _getPointViews())
                {
                    var value = pointView._getValue()._value();

                    if (value != null)
                    {
                        if (Functions.isNaN(value) == false)
                        {
                            if (minValue > value)
                            {
                                minValue = value.Value;
                            }

                            if (maxValue < value)
                            {
                                maxValue = value.Value;
                            }
                        }
                    }
                }

                // The gradient is built at 0 degrees, with color stops computed over the range
                // found above.
                style.stroke = _LinearGradientColor._fromDegree(0,
                    gradientColorScale._calculateColorStopsOfRange(minValue, maxValue));
            }
        }

        /// <summary>
        /// Answers only for this view's z level. A point inside the rectangle and inside a segment
        /// yields a series-mark result. If the prediction rejects that result, null is returned
        /// without trying the base hit test. Points that miss fall through to the base.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel,
            IPrediction<IHitTestResult>? prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var rectangle = _rectangle();

            if (rectangle != null)
            {
                if (rectangle.contains(point))
                {
                    if (_seriesShapeContains(point))
                    {
                        var hitTestResult =
                            new HitTestResult(point, this, this, ElementType.SeriesMark, null);

                        if (prediction != null)
                        {
                            if (prediction.predicate(hitTestResult) == false)
                            {
                                return null;
                            }
                        }

                        return hitTestResult;
                    }
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Gathers the segments of every curve into one list so `_renderSeriesGraphicShape` applies
        /// the series-level styles once for the whole series.
        /// </summary>
        private void _drawSeriesCurves(IRender render, IRenderContext context,
            IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> seriesCurves)
        {
            var allSegments = new List<ILineAspectSeriesCurveSegment<TPointView>>();

            foreach (var seriesCurve in seriesCurves)
            {
                foreach (var seriesCurveSegment in seriesCurve._getSeriesCurveSegments())
                {
                    allSegments.push(seriesCurveSegment);
                }
            }

            this._renderSeriesGraphicShape(render, context, allSegments);
        }

        /// <summary>
        /// The setter stores an override; the getter falls back to the plot configuration while no
        /// override exists.
        /// </summary>
        public LineAspect lineAspect
        {
            get
            {
                if (this._lineAspectValue == null)
                {
                    return this._getDefinition()._plotConfigOption.lineAspect;
                }

                return this._lineAspectValue.Value;
            }
            set { _lineAspectValue = value; }
        }

        /// <summary>
        /// The outer scope clears the render style, then applies default, color and data-point
        /// styles in that order, later ones overriding earlier ones. Each segment then gets a
        /// nested scope with the style option of its last point, state styles and line styles, so
        /// one segment's styles do not carry over to the next. Segments with no locations are
        /// skipped.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context,
            List<ILineAspectSeriesCurveSegment<TPointView>> seriesShape)
        {
            render.beginTransform();
            {
                _StyleUtility._clearStyle(render);
                _applyDefaultStyle(render);
                _applyColor(render);
                _applyDataPointStyle(render);

                foreach (var shape in seriesShape)
                {
                    var lastPointView = this._getLastPointViewInShape(shape);
                    if (lastPointView != null)
                    {
                        render.beginTransform();
                        {
                            var pointStyleOption = lastPointView._getDataPointStyleOption();

                            _OptionUtility._applyDataPointStyleOption(render, pointStyleOption);
                            this._applyDataPointStateStyleOption(render, context);
                            this._applyDataPointLineStyleOption(render, context, pointStyleOption);

                            shape._drawShape(render, context);
                        }
                        render.restoreTransform();
                    }
                }
            }
            render.restoreTransform();
        }

        /// <summary>
        /// A segment's style comes from its last location; returns null for an empty segment, which
        /// the caller then skips.
        /// </summary>
        private IDataPointXyLocation _getLastPointViewInShape(ISeriesCurveSegment<TPointView> seriesCurveSegment)
        {
            var pointViews = seriesCurveSegment._getLocations();

            return pointViews.Count <= 0 ? null : (IDataPointXyLocation) pointViews.get(pointViews.Count - 1);
        }

        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            _drawSeriesCurves(render, context, _seriesCurves);
        }

        /// <summary>
        /// The callback sets `_cancel` after the first segment that contains the point, which stops
        /// the traversal early. `_contained` stays false if no segment matches.
        /// </summary>
        public bool _seriesShapeContains(IPoint point)
        {
            var context = new _ContainTraverseContext();

            ITraverseCallbackWithContextAndIndex<ILineAspectSeriesCurveSegment<TPointView>, IContainTraverseContext>
                containsCallback = (shape, index, ctx) =>
                {
                    ctx._cancel = false;
                    if (shape._contains(point.x, point.y))
                    {
                        ctx._contained = true;
                        ctx._cancel = true;
                    }
                };
            _traverseSeriesCurveSegments<IContainTraverseContext>(containsCallback, context);

            return context._contained;
        }

        /// <summary>
        /// Selection styles apply only while the plot area has a selection. They are layered from
        /// the DV config, then the plot config, then internal styles, then the API-selected style.
        /// Hover comes last, so it wins over selection.
        /// </summary>
        private void _applyDataPointStateStyleOption(IStyle style, IRenderContext context)
        {
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style,
                        _getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style,
                        _getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _internalSelectedStyle());

                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyDataPointStyleOption(style,
                        _getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style,
                        _getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _internalUnselectedStyle());
                }
            }

            if (_isHover())
            {
                _OptionUtility._applyDataPointStyleOption(style,
                    _getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// Line-level styles are layered from plot style, series style, internal series style and
        /// the point's own option, then selection or unselection, then hover. Each later layer
        /// overrides the earlier ones.
        /// </summary>
        protected virtual void _applyDataPointLineStyleOption(IStyle style, IRenderContext context,
            IDataPointStyleOption pointStyleOption)
        {
            _OptionUtility._applyDataPointLineStyleOption(style,
                _getDefinition()._plotConfigOption.style);
            {
                _OptionUtility._applyDataPointLineStyleOption(style, _getSeriesStyleOption());
                _OptionUtility._applyDataPointLineStyleOption(style, _getInternalSeriesStyleOption());

                _OptionUtility._applyDataPointLineStyleOption(style, pointStyleOption);

                if (_hasSelectionInPlotArea())
                {
                    if (_isSelected())
                    {
                        _OptionUtility._applyDataPointLineStyleOption(style,
                            _getDefinition()._getDvConfigOption().selectedStyle);
                        {
                            _OptionUtility._applyDataPointLineStyleOption(style,
                                _getDefinition()._plotConfigOption.selectedStyle);
                            _OptionUtility._applyDataPointLineStyleOption(style, _internalSelectedStyle());
                            _OptionUtility._applyDataPointLineStyleOption(style,
                                context.apiSelectedStyle);
                        }
                    }
                    else
                    {
                        _OptionUtility._applyDataPointLineStyleOption(style,
                            _getDefinition()._getDvConfigOption().unselectedStyle);
                        _OptionUtility._applyDataPointLineStyleOption(style,
                            _getDefinition()._plotConfigOption.unselectedStyle);
                        _OptionUtility._applyDataPointLineStyleOption(style, _internalUnselectedStyle());
                    }
                }

                if (_isHover())
                {
                    _OptionUtility._applyDataPointLineStyleOption(style,
                        _getDefinition()._plotConfigOption.hoverStyle);
                }
            }
        }

        /// <summary>
        /// Reads the property, so it returns the rule override when one is set and the configured
        /// default otherwise.
        /// </summary>
        public LineAspect _getLineAspect()
        {
            return this.lineAspect;
        }

        /// <summary>
        /// Returns the curves from the most recent layout, or an empty list before the first
        /// layout.
        /// </summary>
        public IReadOnlyList<ISeriesCurve<TPointView, ILineAspectSeriesCurveSegment<TPointView>>> _getSeriesCurves()
        {
            return _seriesCurves;
        }
    }
}
