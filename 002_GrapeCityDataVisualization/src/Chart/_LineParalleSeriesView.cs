/*
 * Turns a parallel-plot series into one or more connected curves, then draws, styles and hit-tests
 * them. During layout, the non-filtered point views are split into runs wherever two neighbours
 * must not be joined under the null and NaN gap settings. Each run becomes a curve whose segments
 * come from a callback that picks the segment type from the line aspect. Drawing gathers the
 * segments of every curve and renders each one under layered styles: defaults, palette or gradient
 * color, per-point options, selection and hover. The curve list built in layout is shared by
 * drawing, traversal and hit testing, so layout must run before those.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base for parallel series drawn as lines; subclasses can override how curves and segment
    /// callbacks are created.
    /// </summary>
    public abstract class _LineParalleSeriesView<TOwnerView, TPointView, TSeriesDataModel> : _BaseParallelSeriesView<TOwnerView, TPointView, TSeriesDataModel>, ILineParalleSeriesView
        where TOwnerView : IParallelPlotView
        where TPointView : IParallelPointView, ISymbolPoint
        where TSeriesDataModel : IParallelSeriesData
    {
        /// <summary>
        /// The line aspect override starts as null, so the getter falls back to the plot
        /// configuration. The segment callback is created once here and reused by every curve built
        /// during layout. Because the factory is virtual, an override runs before the subclass
        /// constructor body and cannot rely on subclass fields.
        /// </summary>
        public _LineParalleSeriesView(TOwnerView plotView, TSeriesDataModel series) : base(plotView, series)
        {
            _lineAspectCore = null;
            _shape = new List<IStyleSplitSeriesCurve>();
            _lineAspectSeriesCurveSegmentCallback = _createSeriesCurveSegmentCallback();
        }

        /// <summary>
        /// The default callback binds _createLineAspectSeriesCurveSegment, so the segment type
        /// follows lineAspect at the moment segments are created, not when this callback is made.
        /// </summary>
        protected virtual ICreateSeriesCurveSegmentCallback<TPointView, ILineAspectSeriesCurveSegment> _createSeriesCurveSegmentCallback()
        {
            return new ICreateSeriesCurveSegmentCallback<TPointView, ILineAspectSeriesCurveSegment>(_createLineAspectSeriesCurveSegment);
        }

        /// <summary>
        /// Each curve gets this view as its owner, one run of point views and the shared segment
        /// callback.
        /// </summary>
        protected virtual IStyleSplitSeriesCurve _createSeriesCurve(List<TPointView> pointViews, ICreateSeriesCurveSegmentCallback<TPointView, ILineAspectSeriesCurveSegment> curveSegmentCallback)
        {
            return new _SeriesCurve<ILineSeriesGraphicShapeView, TPointView, ILineAspectSeriesCurveSegment>(this, pointViews, curveSegmentCallback);
        }

        /// <summary>
        /// Taken from the shared line defaults; it is applied as the first style layer, so every
        /// later layer can override it.
        /// </summary>
        protected IStyle _defaultStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        /// <summary>
        /// A rule targeting "lineAspect" converts its value to LineAspect. A value that cannot be
        /// converted is ignored and leaves the current aspect unchanged. Every other property name
        /// is handled by the base class.
        /// </summary>
        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        {
            if (seriesPropertyName == "lineAspect")
            {
                var enumValue = _EnumExtension._toEnumValueOrNull(value, typeof(LineAspect));
                if (enumValue != null)
                {
                    lineAspect = _EnumExtension._enumValueToEnum<LineAspect>(enumValue.Value, typeof(LineAspect));
                }
            }
            else
            {
                base._setRuleActionValue(seriesPropertyName, value);
            }
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);

            // The curve list is rebuilt from scratch on each layout, so curves from an earlier
            // layout never survive into drawing or hit testing.
            this._shape = new List<IStyleSplitSeriesCurve>();

            List<TPointView> pointViews = this._getPointViews();
            // Filtered points are dropped before splitting, so the connection check compares the
            // points on either side of a filtered one directly.
            var filteredPointViews = pointViews.filter(a => !a._isFiltered());
            List<List<TPointView>> shapePointViews = this._buildShapePointViews(filteredPointViews);

            foreach (var points in shapePointViews)
            {
                this._shape.push(this._createSeriesCurve(points, this._lineAspectSeriesCurveSegmentCallback));
            }
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._drawSeriesShape(render, context);
        }

        /// <summary>
        /// Walks the ordered points. Point i is appended to the current run, and if it is not
        /// connected to point i+1 the run index advances, so i+1 opens a new run. Example: A, B, C,
        /// D with B–C not connected gives [[A,B],[C,D]]. An isolated point forms a one-element run,
        /// and empty input returns an empty list.
        /// </summary>
        protected List<List<TPointView>> _buildShapePointViews(List<TPointView> pointViews)
        {
            if (pointViews.Count == 0)
            {
                return new List<List<TPointView>>();
            }

            List<List<TPointView>> shapePointViews = new List<List<TPointView>>();
            int index = 0;
            int length = pointViews.Count;
            for (int i = 0; i < length; i++)
            {
                var pointView = pointViews[i];
                // A run list is created only when the index has moved past the last existing list,
                // so every run holds at least one point.
                if (shapePointViews.Count == index)
                {
                    shapePointViews.push(new List<TPointView>());
                }

                var currentPointViews = shapePointViews[index];

                currentPointViews.Add(pointView);

                // The last point has no successor, so it never triggers a split.
                if (i < length - 1)
                {
                    var nextPointView = pointViews[i + 1];
                    if (!this._getConnectedStatus(pointView, nextPointView))
                    {
                        index += 1;
                    }
                }

            }

            return shapePointViews;
        }

        /// <summary>
        /// Decides whether two consecutive points may be joined. If neither null nor NaN handling
        /// is Gap, they are always connected. With nulls set to Gap, a null on either side breaks
        /// the line, and so does a pair whose categories are not adjacent. NaN values break it only
        /// when NaN handling is Gap.
        /// </summary>
        protected bool _getConnectedStatus(TPointView pointView, TPointView nextPointView)
        {
            // The owner plot view supplies the category list used for the adjacency fallback
            // below.
            var yEncodingDef = _owner;
            var showNulls = this._getShowNulls();
            var showNaNs = this._getShowNaNs();

            if (showNulls != ShowNulls.Gap && showNaNs != ShowNulls.Gap)
            {
                return true;
            }

            if (showNulls == ShowNulls.Gap)
            {
                if (pointView._getValue()._value() == null || nextPointView._getValue()._value() == null)
                {
                    return false;
                }

                // Adjacent category indices pass at once. Otherwise the point's category is looked
                // up in the plot's category list, and the pair stays connected only if the next
                // listed category is the next point's. Example: indices 2 and 4 connect only when
                // the list entry after category 2 is the next point's category.
                if (pointView._getCategoryValue()._getIndex() + 1 != nextPointView._getCategoryValue()._getIndex())
                {
                    var xCategories = yEncodingDef._getParallelPlotDataModel()._getCategoryValues();
                    var controlPointViewIndex = xCategories.indexOf(pointView._getCategoryValue());
                    if (xCategories[controlPointViewIndex + 1] != nextPointView._getCategoryValue())
                    {
                        return false;
                    }
                }
            }

            if (showNaNs == ShowNulls.Gap)
            {
                if (isNaN(pointView._getValue()._value()) || isNaN(nextPointView._getValue()._value()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies only the stroke settings from shapeStyle onto style.
        /// </summary>
        protected void _applyConnectingLineStyle(IStyle style, IStyle shapeStyle)
        {
            _StyleUtility._applyStrokeStyle(style, shapeStyle);
        }

        /// <summary>
        /// First layer of the rendering cascade; see _renderSeriesGraphicShape for the order that
        /// follows.
        /// </summary>
        protected override void _applyDefaultStyle(IStyle style)
        {
            _StyleUtility._applyStyle(style, _defaultStyle());
        }

        /// <summary>
        /// Stroke precedence runs from the palette default color, to the series color, to a
        /// gradient built from the series values, which overrides both when a gradient scale
        /// exists.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var paletteColor = this._getDefinition()._getPaletteColorProvider()._defaultColor();

            if (paletteColor != null)
            {
                style.stroke = paletteColor;
            }

            IColor color = this.color;

            if (color != null)
            {
                style.stroke = color;
            }

            var gradientColorScale = _dataModel._getGradientColorScale();

            if (gradientColorScale == null)
            {
                return;
            }

            // The extremes start inverted so the first usable value sets both. If no point has a
            // usable value, they stay at double.MinValue and double.MaxValue and are passed on as
            // they are.
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;

            // This iterates every point view, including filtered ones. Example: values 3, null, 9,
            // NaN, 5 give min 3 and max 9, and the color stops span 3..9 along a 45-degree
            // gradient.
            foreach (var pointView in this._getPointViews())
            {
                var pointViewValue = pointView._getValue()._value();
                if (pointViewValue == null || isNaN(pointViewValue))
                {
                    continue;
                }
                if (pointViewValue > maxValue)
                {
                    maxValue = pointViewValue.Value;
                }
                if (pointViewValue < minValue)
                {
                    minValue = pointViewValue.Value;
                }
            }

            style.stroke = _LinearGradientColor._fromDegree(45, gradientColorScale._calculateColorStopsOfRange(minValue, maxValue));
        }

        /// <summary>
        /// Only answers at this view's z level. The cheap rectangle test runs before the
        /// per-segment test. If the prediction rejects a hit on the line, null is returned without
        /// consulting the base. A miss on the line falls through to the base hit test.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IRectangle rectangle = this._rectangle();
            if (rectangle != null)
            {
                if (rectangle.contains(point))
                {
                    if (this._seriesShapeContains(point))
                    {
                        IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.InteractionElement, null);
                        if (prediction != null && !prediction.predicate(hitTestResult))
                        {
                            return null;
                        }

                        return hitTestResult;
                    }
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Flattens the segments of the given curves, in curve order, into one list and renders it
        /// in a single styled pass. The collecting callback is created once and reused for every
        /// curve.
        /// </summary>
        public void _renderConnectingLines(IRender render, IRenderContext context, List<IStyleSplitSeriesCurve> seriesCurves)
        {
            List<ISeriesCurveSegment> drawLineSegments = new List<ISeriesCurveSegment>();
            ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, ITraverseContext> traverseCallBack = null;
            for (int i = 0; i < seriesCurves.Count; i++)
            {
                var seriesCurve = seriesCurves[i];
                traverseCallBack = traverseCallBack ?? new ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, ITraverseContext>(
                  (segment, index, traverseContext) =>
                  {
                      drawLineSegments.push(segment);
                  });
                seriesCurve._traverseCurveSegment<ITraverseContext>(traverseCallBack, null);
            }

            this._renderSeriesGraphicShape(render, context, drawLineSegments);
        }
        /// <summary>
        /// Counts curves (runs), not segments; segment counts come from each curve.
        /// </summary>
        public double _getSeriesSegmentLength()
        {
            return _shape.Count;
        }

        /// <summary>
        /// Calls back once per curve with its index. When a non-null context sets _cancel after a
        /// callback, the loop stops. With a null context, every curve is visited.
        /// </summary>
        public void _traverseSeriesSegment<TContext>(ITraverseSeriesSegmentCallBack<IStyleSplitSeriesCurve, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (int i = 0; i < this._shape.Count; i++)
            {
                callback(this._shape[i], i, context);

                if (context != null)
                {
                    if (context._cancel)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the per-series override when one was set, by this setter or by a rule action,
        /// and the plot configuration's lineAspect otherwise. Segments read it when they are
        /// created, so a change shows after the next layout.
        /// </summary>
        public LineAspect lineAspect
        {
            get
            {
                if (_lineAspectCore == null)
                {
                    return this._getDefinition()._plotConfigOption.lineAspect;
                }
                return _lineAspectCore.Value;
            }
            set
            {
                this._lineAspectCore = value;
            }
        }

        /// <summary>
        /// Visits every segment across all curves with a global index. context._index holds the
        /// number of segments in earlier curves and is added to each local index. Example: after a
        /// 3-segment curve, local index 1 of the next curve is reported as 4. The context must not
        /// be null, since _index is written first.
        /// </summary>
        public void _traverseCurveSegment<TContext>(ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            context._index = 0;

            ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, TContext> traverseCallBack = null;
            foreach (var seriesCurve in this._shape)
            {
                traverseCallBack = traverseCallBack ?? new ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, TContext>(
                    (segment, index, segmentContext) =>
                    {
                        // Reads context._index through the closure at call time. Because _index is
                        // advanced only after a curve finishes, the offset is correct for the
                        // curve being traversed.
                        callback(segment, context._index + index, segmentContext);
                    });

                seriesCurve._traverseCurveSegment(traverseCallBack, context);

                context._index = context._index + seriesCurve._getSeriesCurveSegmentLength();

                // Cancellation between curves is checked only here; stopping inside a curve is
                // left to that curve's traversal.
                if (context._cancel)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// The outer transform scopes series-wide layers (cleared style, defaults, color, series
        /// data point style). Each segment gets a nested transform so its per-point styling cannot
        /// leak into the next segment. A segment with no point view is skipped and not drawn.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ISeriesCurveSegment> seriesShape)
        {
            render.beginTransform();
            {
                _StyleUtility._clearStyle(render);

                this._applyDefaultStyle(render);

                this._applyColor(render);

                this._applyDataPointStyle(render);

                foreach (var seriesSegment in seriesShape)
                {
                    var pointView = this._pointViewBy(seriesSegment);
                    if (pointView != null)
                    {
                        render.beginTransform();

                        {
                            var pointStyleOption = pointView._getDataPointStyleOption();

                            _OptionUtility._applyDataPointStyleOption(render, pointStyleOption);

                            // Layer order inside a segment is: the point's data point option, then
                            // selection and hover, then the line-specific layers. Later layers
                            // win.
                            this._applyConenctingLineStyle(render, context);

                            this._applyDataPointLineStyleOption(render, context, pointStyleOption);

                            seriesSegment._drawCurve(render, context);
                        }
                        render.restoreTransform();
                    }
                }
            }
            render.restoreTransform();
        }

        /// <summary>
        /// The last symbol point of a segment decides that segment's styling. Null comes back when
        /// the segment reports no symbol points.
        /// </summary>
        private ISymbolPoint _pointViewBy(ISeriesCurveSegment curveSegment)
        {
            var symbolPoints = new List<ISymbolPoint>();
            curveSegment._traverseSymbolPoint<ITraverseContext>((symbolPoint, index, context) =>
            {
                symbolPoints.push(symbolPoint);
            }, null);
            if (symbolPoints.Count > 0)
            {
                return symbolPoints[symbolPoints.Count - 1];
            }

            return null;
        }

        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            this._renderConnectingLines(render, context, this._shape);
        }

        /// <summary>
        /// Stops at the first segment containing the point. _cancel is reset before each test, so
        /// only a hit ends the traversal.
        /// </summary>
        public bool _seriesShapeContains(IPoint point)
        {
            var containsContext = new _ContainTraverseContext();
            this._traverseCurveSegment<IContainTraverseContext>((segment, index, curveTransverseContext) =>
            {
                curveTransverseContext._cancel = false;
                if (segment._contains(point))
                {
                    curveTransverseContext._contained = true;
                    curveTransverseContext._cancel = true;
                }
            }, containsContext);

            return containsContext._contained;
        }

        /// <summary>
        /// Selection layers apply only when something in the plot area is selected. A selected
        /// series gets the dv-config, plot-config and internal selected styles, plus the API
        /// selected style when present. Other series get the matching unselected styles. Hover is
        /// applied last and wins.
        /// </summary>
        private void _applyConenctingLineStyle(IStyle style, IRenderContext context)
        {
            if (context.hasSelectionInPlotArea)
            {
                if (this._isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._internalSelectedStyle());
                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._internalUnselectedStyle());
                }
            }

            if (this._isHover())
            {
                _OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// Line-specific layers run in this order: plot style, series style, internal style and the
        /// point's own option. Selection and then hover styles follow on top, mirroring
        /// _applyConenctingLineStyle.
        /// </summary>
        protected virtual void _applyDataPointLineStyleOption(IStyle style, IRenderContext context, IDataPointStyleOption pointStyleOption)
        {
            _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.style);

            _OptionUtility._applyDataPointLineStyleOption(style, this._getSeriesStyle());

            _OptionUtility._applyDataPointLineStyleOption(style, this._internalStyle());

            _OptionUtility._applyDataPointLineStyleOption(style, pointStyleOption);

            if (context.hasSelectionInPlotArea)
            {
                if (!this._isSelected())
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._internalUnselectedStyle());
                }
                else
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._internalSelectedStyle());
                    _OptionUtility._applyDataPointLineStyleOption(style, context.apiSelectedStyle);
                }
            }

            if (this._isHover())
            {
                _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// Line, Spline and Bezier map to their own segment types. Any other aspect value is
        /// treated as a step variant, which also receives the aspect and the plot's swapAxes flag.
        /// </summary>
        private ILineAspectSeriesCurveSegment _createLineAspectSeriesCurveSegment(ISeriesCurve curve, List<TPointView> symbolPoints, IStyle style)
        {

            LineAspect lineAspect = this.lineAspect;
            if (lineAspect == LineAspect.Line)
            {
                return new _DefaultSeriesCurveSegment<TPointView>(curve, symbolPoints, style);
            }
            if (lineAspect == LineAspect.Spline)
            {
                return new _SplineSeriesCurveSegment<TPointView>(curve, symbolPoints, style);
            }
            if (lineAspect == LineAspect.Bezier)
            {
                return new _BezierSeriesCurveSegment<TPointView>(curve, symbolPoints, style);
            }
            bool swapAxes = this._getPlotView()._getDefinition()._plotConfigOption.swapAxes;
            return new _StepSeriesCurveSegment<TPointView>(curve, symbolPoints, style, lineAspect, swapAxes);
        }

        /// <summary>
        /// A null value means no per-series override, so lineAspect falls back to the plot
        /// configuration.
        /// </summary>
        private LineAspect? _lineAspectCore;
        /// <summary>
        /// The curves built by the last layout, one per connected run of points.
        /// </summary>
        private List<IStyleSplitSeriesCurve> _shape;
        /// <summary>
        /// Created once in the constructor and passed to every curve.
        /// </summary>
        private ICreateSeriesCurveSegmentCallback<TPointView, ILineAspectSeriesCurveSegment> _lineAspectSeriesCurveSegmentCallback;
    }
}
