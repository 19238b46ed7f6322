/*
 * Draws a chart series as lines, on either a Cartesian or a polar axis. During layout,
 * _layoutContent groups the viewport point views into runs of connected points and turns each run
 * into a LineCartesianSeriesCurve; the curves are stored in _seriesCurves. Drawing, hit testing,
 * containment checks, shape export and segment lookup all walk the segments of those stored
 * curves, so none of them sees anything until layout has run. Line styles are layered in a fixed
 * order before each segment draws itself: defaults, then color, then per-point, series and plot
 * options, then selection and hover.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _LineCartesianSeriesView<TOwnerView> :
        _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ISymbolCartesianPointView>,
        ILineCartesianSeriesView,
        ILineSeriesGraphicShapeView<ISymbolCartesianPointView>,
        IWithLineAspect,
        IWithSeriesCurves<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>, ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>,
        IDisplayable,
        IWithContains,
        ILineAreaSeriesConfig,
        IQueryShowTooltipModel,
        IShowTooltipModel
        where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Built in the constructor around this view. queryInterface hands it out under the name
        /// "IDisplayablePipeLine", and _drawView flushes it.
        /// </summary>
        readonly private _DisplayablePipeLine _displayablePipeLine;

        /// <summary>
        /// Null means no override has been set, so the getter falls back to the plot config's
        /// lineAspect. Once a value is assigned, through the setter or a rule action, it stays in
        /// force.
        /// </summary>
        private LineAspect? _lineAspect;
        public LineAspect lineAspect
        {
            get
            {
                if (!this._lineAspect.HasValue)
                    return this._getDefinition()._plotConfigOption.lineAspect;
                return this._lineAspect.Value;
            }
            set
            {
                 this._lineAspect = value;
            }
        }

        /// <summary>
        /// Only "lineAspect" is handled here, and every other property name goes to the base class.
        /// A "lineAspect" value that does not convert to a LineAspect is dropped and is not passed
        /// on to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        {
            if (seriesPropertyName == "lineAspect")
            {
                // Yields null when the value cannot be read as a LineAspect member, and the
                // assignment below is then skipped.
                var v = _EnumExtension._toEnumValueOrNull(value, typeof(LineAspect));
                if (v != null)
                {
                    this.lineAspect = _EnumExtension._enumValueToEnum<LineAspect>(v.Value, typeof(LineAspect));
                    return;
                }
            }
            else
            {
                base._setRuleActionValue(seriesPropertyName, value);
            }


        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IDisplayablePipeLine")
                return this._displayablePipeLine;

            return base.queryInterface(name);
        }

        public void _draw(IRender render, IRenderContext context)
        {
            this._drawSeriesShape(render, context);
        }

        /// <summary>
        /// Always reports false, whatever the series state.
        /// </summary>
        public bool _cutOff() => false;

        /// <summary>
        /// Produces one _PolylineShape for each segment of each curve, using the segment's points
        /// and the stroke width from its style. The list is empty until layout has filled
        /// _seriesCurves.
        /// </summary>
        public override List<IShape> _shapes()
        {
            var rv = new List<IShape>();
            foreach (var curve in this._seriesCurves)
            {
                foreach (var seg in curve._getSeriesCurveSegments())
                {
                    var lineWidth = (double?)seg._getStyle().strokeWidth;
                    var polyline = seg._getPoints();

                    rv.push(new _PolylineShape(polyline, lineWidth));
                }
            }

            return rv;
        }

        /// <summary>
        /// _seriesCurves starts as an empty array, so drawing, hit testing and _shapes safely find
        /// no segments before the first layout.
        /// </summary>
        public _LineCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
            this._displayablePipeLine = new _DisplayablePipeLine(this);
            this._seriesCurves = new ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>[0];
        }

        /// <summary>
        /// The point view class is chosen by axis mode. The current number of point views is passed
        /// as the new view's index.
        /// </summary>
        protected override ISymbolCartesianPointView _createPointView(ICartesianPointData data)
        {
            if (this._getAxisMode() == AxisMode.Cartesian)
                return new _XySymbolCartesianPointView<_LineCartesianSeriesView<TOwnerView>>(this, data, this._getPointViews().Count);
            else
                return new _PolarSymbolCartesianPointView<_LineCartesianSeriesView<TOwnerView>>(this, data, this._getPointViews().Count);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base layout runs first so that the viewport point views are current before
            // curves and coordinate values are rebuilt from them.
            base._layoutContent(render, rectangle, context);
            this._seriesCurves = this._calculateCurves(this._viewportPointViews().asArray<ISymbolCartesianPointView>());
        }

        /// <summary>
        /// Sets the stroke through a chain in which each later source that yields a value replaces
        /// the earlier one: the palette default, then the series color, then a gradient over the
        /// series' y range, then the plot color policy.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var groupView = this._owner;

            var defaultColor = this._getDefinition()._getPaletteColorProvider()._defaultColor();
            if (defaultColor != null)
            {
                style.stroke = defaultColor;
            }

            var seriesColor = this._getSeriesColor();
            if (seriesColor != null)
            {
                style.stroke = seriesColor;
            }

            if (this._getGradientColorScale() != null)
            {
                // The names are crossed on purpose by the comparisons below. minValue starts at
                // the lowest double and keeps the largest upperY, while maxValue starts at the
                // highest double and keeps the smallest upperY. For upperY values 3, 7 and 5,
                // minValue ends at 7 and maxValue ends at 3.
                var minValue = double.MinValue;
                var maxValue = double.MaxValue;

                foreach (var pointView in this._getPointViews())
                {
                    // Null entries and points whose upperY is null or NaN add nothing to the
                    // range. If no point qualifies, the range stays at double.MaxValue and
                    // double.MinValue.
                    if (pointView == null)
                        continue;

                    var yRange = groupView._getYScaleValue(pointView);
                    var upperY = yRange.upperY;
                    if (upperY != null)
                    {
                        if (!Functions.isNaN(yRange.upperY))
                        {
                            if (upperY > minValue)
                                minValue = (double)upperY;

                            if (upperY < maxValue)
                                maxValue = (double)upperY;
                        }
                    }
                }

                // Given the crossed names, the call receives the smallest value first and then the
                // largest, so the example gives the range 3 to 7. The gradient is set at 90
                // degrees.
                style.stroke = _LinearGradientColor._fromDegree(
                    90,
                    this._getGradientColorScale()._calculateColorStopsOfRange(maxValue, minValue)
                );
            }

            var plotView = this._getPlotView();
            var plotColorManager = _BuildInPlotColorPolicyBuilderCollection._defaultBuilders()
                ._plotColorPolicy(
                    plotView,
                    plotView._getPlotDefinition()._plotConfigOption.plugins,
                    plotView._getPlotDefinition()._pluginCollection);
            // With no plot color policy, the stroke chosen above is kept.
            if (plotColorManager == null)
                return;
            var plotColor = plotColorManager._buildColor(this);
            if (plotColor != null)
            {
                style.stroke = plotColor;
            }
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            // The flush is wrapped in a transform save and restore, so render state changed while
            // flushing does not outlive this call.
            this._displayablePipeLine._flush(render, context);

            render.restoreTransform();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only a view on the z level currently being tested can be hit.
            if (this._zLevel != currentZLevel)
                return null;

            var rect = this._rectangle();
            // The bounding rectangle acts as a cheap filter before the per-segment containment
            // test.
            if (rect != null)
            {
                if (rect.contains(point))
                {
                    if (this._contains(point.x, point.y))
                    {
                        var hitTestResult = new HitTestResult(point, this, this, ElementType.DataPoint);
                        // When a prediction is supplied and its predicate rejects the hit, null is
                        // returned at once instead of falling through to the base hit test.
                        if (prediction != null)
                        {
                            if (prediction == null || !prediction.predicate(hitTestResult))
                                return null;
                        }
                        return hitTestResult;
                    }
                }
            }

            // Reached when the point misses the line segments, so the base class gets its own
            // chance.
            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Splits the point views into lists of consecutive connected points, one list per future
        /// curve. Say A, B, C are kept and B is not connected to C: the result is [[A, B], [C]].
        /// </summary>
        List<List<ISymbolCartesianPointView>> _calculateCurvePoints(List<ISymbolCartesianPointView> pointViews)
        {
            if (pointViews.Count <= 0)
            {
                return new List<List<ISymbolCartesianPointView>>();
            }

            // Works on a copy so that appending the closing point does not change the caller's
            // list.
            pointViews = pointViews.slice();

            if (this._showPointOverflowLayoutBlock())
            {
                // For a closed polar category series, the first point is repeated at the end so
                // that the last curve returns to its start.
                pointViews.push(pointViews.get(0));
            }

            var curves = new List<List<ISymbolCartesianPointView>>();

            var pointsCount = pointViews.Count;
            var targetIndex = 0;
            ISymbolCartesianPointView lastPointView = null;
            for (var i = 0; i < pointsCount; i++)
            {
                var pointView = pointViews.get(i);
                var categoryValue = this._getCartesianGroupView()._getXScaleValue(pointView);
                // A point with no x-scale value is skipped without ending the current run.
                if (categoryValue == null)
                    continue;

                if (pointView._dataScaleFilteredType != _DataScaleFilteredType.FilterOut)
                {
                    // A new list is only created when a point is actually added, so a break that
                    // no later kept point follows leaves no empty curve.
                    if (curves.Count == targetIndex)
                        curves.push(new List<ISymbolCartesianPointView>());

                    curves.get(targetIndex).push(pointView);

                    if (i < pointsCount - 1)
                    {
                        // The check is made against the next raw point, even if that point is
                        // later skipped as filtered out or without an x value. When they are not
                        // connected, the next kept point starts a new list.
                        lastPointView = pointViews.get(i + 1);
                        if (!this._getConnectedStatus(pointView, lastPointView))
                        {
                            targetIndex++;
                        }
                    }
                }
            }

            return curves;
        }

        /// <summary>
        /// Converts a point's x-scale value and upper y value into a plot coordinate through the
        /// group view. It returns null when upperY is null or NaN.
        /// </summary>
        IPoint _getDataPointCoordinateValueWithEdgeCoordinateValue(ISymbolCartesianPointView pointView)
        {
            var groupView = this._getCartesianGroupView();

            var gxv = groupView._getXScaleValue(pointView);
            var gyr = groupView._getYScaleValue(pointView);
            if (gyr.upperY == null)
                return null;
            if (!Functions.isNaN(gyr.upperY))
            {
                var coordinateValue = groupView._getDataPointAxisValue(gxv, gyr.upperY);
                return coordinateValue;
            }

            return null;
        }

        /// <summary>
        /// Category mode means the group's x encoding is a category encoding.
        /// </summary>
        private bool _isCategoryAxisMode()
        {
            return this._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition() is ICategoryEncodingDefinition;
        }

        /// <summary>
        /// True only for a polar, unstacked series on a category x axis that can append a point
        /// view. In that case the curve is closed back to its first point.
        /// </summary>
        bool _showPointOverflowLayoutBlock()
        {
            var plotView = this._owner._getCartesianPlotView();
            var axisMode = this._getAxisMode();
            var isCategoryAxisMode = this._isCategoryAxisMode();

            if (axisMode == AxisMode.Cartesian ||
                plotView._isStack() ||
                !isCategoryAxisMode ||
                !this._canAppendPointView())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Offers this series as the tooltip model when the position lies on one of its segments,
        /// and otherwise returns null.
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            if (this.contains(DrawingFactory.buildPoint(x, y)))
                return this;

            return null;
        }

        public bool contains(IPoint point)
        {
            return this._contains(point.x, point.y);
        }

        public bool _contains(IPoint point)
        {
            return this._contains(point.x, point.y);
        }

        /// <summary>
        /// This series gives no tooltip content of its own.
        /// </summary>
        public ITooltipContent _tooltipContent()
        {
            return null;
        }

        /// <summary>
        /// Finds the pair of viewport point views around the hit segment. Each segment missed
        /// before the hit adds its _getSegmentLength() to distance, plus 1 when it is not connected
        /// to the following segment. The hit segment's ratio is then added to get the index of the
        /// first node.
        /// </summary>
        public IShapeSegment _findSegment(IPoint point)
        {

            var distance = 0.0;
            var segments = new List<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>();
            foreach (var curve in this._seriesCurves)
            {
                foreach (var seg in curve._getSeriesCurveSegments())
                {
                    segments.push(seg);
                }
            }
            for (var i = 0; i < segments.Count; i++)
            {
                var segment = segments.get(i);
                var ratio = segment._hittest(point);
                // Worked case: segments of length 2 and 3 that are not connected, with a hit at
                // ratio 1 on the second one. distance becomes 2 + 1 = 3, node1 is index 4 and
                // node2 is index 5 modulo the point count.
                if (ratio == -1)
                {
                    distance += segment._getSegmentLength();
                    if (i + 1 < segments.Count && !this._isSegmentConnected(segment, segments.get(i + 1)))
                        distance += 1;
                    continue;
                }

                var pointViews = this._viewportPointViews();
                var node1 = pointViews.get(distance + ratio);
                // The modulo wraps the second node back to index 0 past the last point, which
                // matches the closing point appended for closed polar series.
                var node2 = pointViews.get((distance + ratio + 1) % pointViews.Count);

                return new _ShapeSegment(node1, node2);
            }

            return null;
        }
        public List<ISymbolCartesianPointView> _getSymbolCartesianPointViews()
        {
            return this._getPointViews();
        }

        /// <summary>
        /// The outer transform frames the whole series. Base styles are set once, and each segment
        /// then gets its own transform so that per-point, selection and hover styles do not carry
        /// over to the next segment.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>> seriesShape)
        {

            render.beginTransform();

            //   重置样式状态
            render.fill = _CssColor._none();
            _StyleUtility._applyStyle(render, this._defaultStyle());
            this._applyDataPointStyle(render, context);

            //  在线段绘制之前套用这些属性，确保其他样式在属性之后，覆盖属性内所设置的样式 
            _StyleUtility._clearStyle(render);
            this._applyColor(render);

            foreach (var seg in seriesShape)
            {
                // Each segment takes its style from its last location, and a segment with no
                // locations is not drawn.
                var loc = this._getLastPointView(seg);
                if (loc == null)
                    continue;

                render.beginTransform();

                var pointStyleOption = loc._getDataPointStyleOption();
                _OptionUtility._applyLineStyleFromStyleOption(render, pointStyleOption);

                //  套用：外部设置的lineOption, 外部样式来源：插件设置，API皆已合并在设置上
                this._applyDataPointLineStyle(render, context, pointStyleOption);

                // 套用：高亮和选中样式 
                this._applySelectedAndHoverLineStyle(render, context);

                seg._drawShape(render, context);

                // 恢复状态
                render.restoreTransform();
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Returns null for an empty segment, which the renderer then skips.
        /// </summary>
        IDataPointXyLocation _getLastPointView(ISeriesCurveSegment<ISymbolCartesianPointView> segment)
        {
            var locations = segment._getLocations();
            if (locations.Count <= 0)
            {
                return null;
            }

            return locations.get(locations.Count - 1);
        }

        /// <summary>
        /// Flattens all segments of all curves, in curve order, into one list for rendering.
        /// </summary>
        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            var curveSegments = new List<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>();
            foreach (var curve in this._seriesCurves)
            {
                foreach (var seg in curve._getSeriesCurveSegments())
                {
                    curveSegments.push(seg);
                }
            }
            this._renderSeriesGraphicShape(render, context, curveSegments);
        }

        /// <summary>
        /// Stops at the first segment that contains the point. _cancel is reset before each test so
        /// that traversal only halts after a hit.
        /// </summary>
        public bool _seriesShapeContains(IPoint point)
        {
            var ctx = new _ContainTraverseContext();
            this._traverseSeriesCurveSegments<IContainTraverseContext>((segment, index, traverseContext) =>
            {
                traverseContext._cancel = false;
                if (segment._contains(point.x, point.y))
                {
                    traverseContext._contained = true;
                    traverseContext._cancel = true;
                }
            }, ctx);
            return ctx._contained;
        }

        /// <summary>
        /// The index keeps counting across curves rather than restarting for each one. Traversal
        /// ends right after a callback that leaves _cancel set to true.
        /// </summary>
        private void _traverseSeriesCurveSegments<TContext>(ITraverseCallbackWithContextAndIndex<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            var index = 0;
            foreach (var curve in this._seriesCurves)
            {
                foreach (var segment in curve._getSeriesCurveSegments())
                {
                    callback(segment, index++, context);
                    if (context._cancel)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one LineCartesianSeriesCurve per run of connected points. On the way, it stores
        /// each point's plot coordinate on the point view itself, as null when upperY is null or
        /// NaN, so layout updates the point views as a side effect.
        /// </summary>
        IReadOnlyList<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>> _calculateCurves(List<ISymbolCartesianPointView> a)
        {
            var curvePoints = this._calculateCurvePoints(a);

            var curves = new List<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>>();
            for (var i = 0; i < curvePoints.Count; i++)
            {
                var nativeSegments = curvePoints.get(i).asArray();
                var locations = new List<ISymbolCartesianPointView>();
                nativeSegments.forEach(nativeSegment =>
                {
                    var coordinateValue = this._getDataPointCoordinateValueWithEdgeCoordinateValue(nativeSegment);

                    locations.push(nativeSegment);
                    nativeSegment._setCoordinateValue(coordinateValue);
                });

                var seriesCurve = new LineCartesianSeriesCurve(this, locations);
                curves.push(seriesCurve);
            }
            return curves;
        }
        /// <summary>
        /// Holds the curves from the latest layout. Every drawing and hit-testing path reads it.
        /// </summary>
        IReadOnlyList<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>> _seriesCurves;

        /// <summary>
        /// Selection styles are only applied when something in the plot area is selected. They are
        /// applied in order: the global config, then the plot config, the internal style, and the
        /// API style when one is set. Hover is applied last, after any selection style.
        /// </summary>
        private void _applySelectedAndHoverLineStyle(IStyle style, IRenderContext context)
        {
            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    _OptionUtility._applyLineStyleFromStyleOption(style, this._getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, this._getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, this._internalSelectedStyle());
                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyLineStyleFromStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyLineStyleFromStyleOption(style, this._getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, this._getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, this._internalUnselectedStyle());
                }
            }

            if (this._isHover())
            {
                _OptionUtility._applyLineStyleFromStyleOption(style, this._getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// The layers run from plot style, through series and internal series options, to the
        /// point's own option, before the selection and hover layers. The order is the same as for
        /// line styles, and context.apiSelectedStyle is passed here as it stands.
        /// </summary>
        private void _applyDataPointLineStyle(IStyle style, IRenderContext context, IDataPointStyleOption pointStyleOption)
        {
            _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointLineStyleOption(style, this._getSeriesStyleOption());
            _OptionUtility._applyDataPointLineStyleOption(style, this._getInternalSeriesStyleOption());
            _OptionUtility._applyDataPointLineStyleOption(style, pointStyleOption);

            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._internalSelectedStyle());
                    _OptionUtility._applyDataPointLineStyleOption(style, context.apiSelectedStyle);
                }
                else
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, this._internalUnselectedStyle());
                }
            }

            if (this._isHover())
            {
                _OptionUtility._applyDataPointLineStyleOption(style, this._getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// Two segments count as connected when either one's start point exactly equals the other's
        /// end point. If any endpoint is missing, they are treated as not connected.
        /// </summary>
        private bool _isSegmentConnected(ISegmentHittestShape first, ISegmentHittestShape second)
        {
            var firstStart = first._getShapePoint(0);
            var firstEnd = first._getShapePoint(first._getPointsLength() - 1);
            var secondStart = second._getShapePoint(0);
            var secondEnd = second._getShapePoint(second._getPointsLength() - 1);

            if (firstStart == null || firstEnd == null || secondStart == null || secondEnd == null)
                return false;

            if (firstStart.x == secondEnd.x && firstStart.y == secondEnd.y)
                return true;

            return secondStart.x == firstEnd.x && secondStart.y == firstEnd.y;
        }

        /// <summary>
        /// Tests only the line segments, with no bounding rectangle check. That check is done in
        /// _hitTest.
        /// </summary>
        public bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            return this._seriesShapeContains(point);
        }

        /// <summary>
        /// Returns the override when one is set, and the plot default otherwise.
        /// </summary>
        public LineAspect _getLineAspect()
        {
            return this.lineAspect;
        }
        /// <summary>
        /// Returns the curves from the most recent layout, or an empty array before any layout.
        /// </summary>
        public IReadOnlyList<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>> _getSeriesCurves()
        {
            return this._seriesCurves;
        }
    }
}
