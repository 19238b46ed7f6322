/*
 * Turns a line series' point views into drawable curves and uses those curves for drawing, hit
 * testing, tooltips and segment lookup in either XY or polar axis mode. Layout fills the shared
 * _seriesCurves list: it first splits the viewport point views into connected runs, then gives
 * each point its axis coordinate. Drawing, _shapes, _contains and _findSegment all read that list,
 * so they find nothing until layout has run at least once. Stroke colour and line style are built
 * in layers, and each later layer overrides the earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _LineCartesianSeriesView<TOwnerView> : 
        _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ISymbolCartesianPointView>, 
        ILineCartesianSeriesView, IDisplayable, IWithContains, IQueryShowTooltipModel, IShowTooltipModel where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Handed out through queryInterface and flushed inside _drawView.
        /// </summary>
        private readonly _DisplayablePipeLine _displayablePipeline;

        /// <summary>
        /// Null means no per-series override is set, so the plot configuration's lineAspect
        /// applies.
        /// </summary>
        private LineAspect? _lineAspect = null;
        public LineAspect lineAspect
        {
            get => !_lineAspect.HasValue ? _getDefinition()._plotConfigOption.lineAspect : _lineAspect.Value;
            set => _lineAspect = value;
        }

        /// <summary>
        /// Starts as an empty array, so every reader sees no curves before the first
        /// _layoutContent. After that, _layoutContent replaces it as a whole.
        /// </summary>
        private IReadOnlyList<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>>
            _seriesCurves = new ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>[0];

        /// <summary>
        /// Handles the "lineAspect" rule action here. A value that cannot be converted to a
        /// LineAspect is dropped without calling base, so it never reaches the generic handler.
        /// Every other property name goes to base.
        /// </summary>
        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        {
            if (seriesPropertyName == "lineAspect")
            {
                var lineAspectValue = _EnumExtension._toEnumValueOrNull(value, typeof(LineAspect));
                if (lineAspectValue.HasValue)
                {
                    lineAspect = _EnumExtension._enumValueToEnum<LineAspect>(lineAspectValue.Value, typeof(LineAspect));
                }
                return;
            }
            base._setRuleActionValue(seriesPropertyName, value);
        }
        public override IQueryInterface queryInterface(string name)
        {
            // Only the displayable pipeline name is answered here. Any other name goes to base.
            if (name == _InterfaceNames.DisplayablePipeline)
            {
                return _displayablePipeline;
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// Draws every segment of the current curves in one pass through _drawSeriesShape.
        /// </summary>
        public void _draw(IRender render, IRenderContext context)
        {
            _drawSeriesShape(render, context);
        }

        public bool _cutOff()
        {
            return false;
        }

        /// <summary>
        /// Makes one polyline per curve segment, not one per curve. Each polyline takes that
        /// segment's own stroke width, so a curve with three segments gives three shapes.
        /// </summary>
        public override List<IShape> _shapes()
        {
            List<IShape> seriesCurves = new List<IShape>();

            foreach (var curve in _seriesCurves)
            {
                var curveSegments = curve._getSeriesCurveSegments();

                foreach (var segment in curveSegments)
                {
                    var lineWidth = segment._getStyle().strokeWidth;
                    var points = segment._getPoints();

                    seriesCurves.push(new _PolylineShape(points, lineWidth));
                }
            }

            return seriesCurves;
        }

        public _LineCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
            _displayablePipeline = new _DisplayablePipeLine(this);
        }

        /// <summary>
        /// Point views are built for the active axis mode. The index passed is the number of point
        /// views that already exist, so each new view gets the next position.
        /// </summary>
        protected override ISymbolCartesianPointView _createPointView(ICartesianPointData data)
        {
            if (_getAxisMode() == AxisMode.Xy)
            {
                return new _XySymbolCartesianPointView<_LineCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count);
            }

            return new _PolarSymbolCartesianPointView<_LineCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count);
        }


        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Base layout must run first so the viewport point views and scales are current before
            // the curves are rebuilt from them.
            base._layoutContent(render, rectangle, context);

            var viewPortPointViews = _viewportPointViews().asArray();

            _seriesCurves = _calculateSeriesSegments(viewPortPointViews);
        }

        /// <summary>
        /// Each step below may overwrite style.stroke. The palette default comes first, then the
        /// series colour, then a gradient and finally a colour policy, and the last non-null one
        /// wins.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var ownerView = _owner;

            var defaultColor = _getDefinition()._getPaletteColorProvider()._defaultColor();
            if (defaultColor != null)
            {
                style.stroke = defaultColor;
            }

            var seriesColor = _getSeriesColor();
            if (seriesColor != null)
            {
                style.stroke = seriesColor;
            }

            // The gradient range is the smallest and largest upper Y scale value among non-null
            // point views, and NaN or missing values are skipped. For example, upper Y values of
            // 2, 7 and NaN give min 2 and max 7.
            if (_getGradientColorScale() != null)
            {
                double max = double.MinValue;
                double min = double.MaxValue;

                foreach (var pointView in _getPointViews())
                {
                    if (pointView != null)
                    {
                        var yValue = ownerView._getYScaleValue(pointView);
                        if (yValue.upperY.HasValue && !Functions.isNaN(yValue.upperY))
                        {
                            if (yValue.upperY > max)
                            {
                                max = yValue.upperY.Value;
                            }
                            if (yValue.upperY < min)
                            {
                                min = yValue.upperY.Value;
                            }
                        }
                    }
                }

                style.stroke = _LinearGradientColor._fromDegree(90, _getGradientColorScale()._calculateColorStopsOfRange(min, max));
            }

            var plotView = _getPlotView();
            var colorPolicy = _BuildInPlotColorPolicyBuilderCollection._defaultBuilders()._plotColorPolicy(plotView, plotView._getPlotDefinition()._plotConfigOption.plugins, plotView._getPlotDefinition()._pluginCollection);
            // With no colour policy for this plot, the colours chosen above stand.
            if (colorPolicy == null)
            {
                return;
            }

            var policyColor = colorPolicy._buildColor(this);
            if (policyColor != null)
            {
                style.stroke = policyColor;
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Flushing the pipeline between begin and restore keeps any transform it makes out of
            // later drawing.
            render.beginTransform();
            {
                _displayablePipeline._flush(render, context);
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Only the z-level being tested is considered. Inside the bounding rectangle, a hit on the
        /// line shape itself yields a Series result. If the prediction rejects that result, null is
        /// returned and base is not asked.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var rectangle = _rectangle();
            if (rectangle != null && rectangle.contains(point) && _contains(point.x, point.y))
            {
                IHitTestResult result = new HitTestResult(point, this, this, ElementType.Series, null);
                if (prediction != null && !prediction.predicate(result))
                {
                    return null;
                }

                return result;
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Splits the point views into runs that are drawn as joined lines. A point joins the
        /// current run only if it has an X scale value and is not filtered as Fixed. After such a
        /// point, if _getConnectedStatus reports no link to the next point, the next accepted point
        /// starts a new run. For example, with A, B, C where B and C are not connected, the result
        /// is [[A, B], [C]].
        /// </summary>
        private List<List<ISymbolCartesianPointView>> _calculateSeriesCurves(List<ISymbolCartesianPointView> pointViews)
        {
            if (pointViews.Count <= 0)
            {
                return new List<List<ISymbolCartesianPointView>>();
            }

            // Copies the list so that appending the closing point does not change the caller's
            // list.
            pointViews = pointViews.slice();
            // In the polar, category, non-stacked case, the first point is appended again so that
            // the last run ends where the curve began and the loop closes.
            if (_isCategoryXAxisContactCurveSegmentsNotStacked())
            {
                pointViews.push(pointViews[0]);
            }

            var segments = new List<List<ISymbolCartesianPointView>>();
            var segmentIndex = 0;
            for (var i = 0; i < pointViews.Count; i++)
            {
                var curPoint = pointViews[i];
                var curXValue = _getCartesianGroupView()._getXScaleValue(curPoint);

                if (curXValue.HasValue && curPoint._dataScaleFilteredType != _DataScaleFilteredType.Fixed)
                {
                    // A new run is opened lazily, so rejected points never leave empty lists
                    // behind.
                    if (segments.Count == segmentIndex)
                    {
                        segments.push(new List<ISymbolCartesianPointView>());
                    }

                    segments[segmentIndex].push(curPoint);

                    ISymbolCartesianPointView nextPoint = null;
                    if (i < pointViews.Count - 1)
                    {
                        nextPoint = pointViews[i + 1];

                        if (!_getConnectedStatus(curPoint, nextPoint))
                        {
                            segmentIndex += 1;
                        }
                    }
                }
            }
            return segments;
        }

        /// <summary>
        /// Maps a point view to plot coordinates using its X scale value and its upper Y. A missing
        /// or NaN upper Y gives null, and that point has no coordinate.
        /// </summary>
        private IPoint _buildPoint(ISymbolCartesianPointView pointView)
        {
            var groupView = _getCartesianGroupView();

            var x = groupView._getXScaleValue(pointView);
            var y = groupView._getYScaleValue(pointView).upperY;
            if (y != null && !Functions.isNaN(y))
            {
                return groupView._getDataPointAxisValue(x, y);
            }

            return null;
        }

        private bool _isCategoryXEncoding()
        {
            return _getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition() is ICategoryEncodingDefinition;
        }

        /// <summary>
        /// True only when the axis mode is not XY, the X encoding is categorical, the plot is not
        /// stacked and _canAppendPointView allows it. These are the conditions under which the
        /// curve is closed back to its first point.
        /// </summary>
        private bool _isCategoryXAxisContactCurveSegmentsNotStacked()
        {
            var groupView = _owner._getCartesianPlotView();

            var polar = _getAxisMode() != AxisMode.Xy;
            var isCategoryXEncoding = _isCategoryXEncoding();

            if (polar && isCategoryXEncoding && groupView._isStack() == false && _canAppendPointView())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The series itself serves as the tooltip model whenever the line shape contains the
        /// point. Otherwise null is returned.
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            if (this.contains(DrawingFactory.buildPoint(x, y)))
            {
                return this;
            }

            return null;
        }

        public bool contains(IPoint point)
        {
            return _contains(point.x, point.y);
        }

        public ITooltipContent _tooltipContent() { return null; }

        /// <summary>
        /// Finds the two neighbouring viewport point views on either side of the point. It flattens
        /// all curve segments in order and keeps pointsLength as a running offset into the viewport
        /// point list. After each segment it adds that segment's length, plus one more when
        /// _isDisjoin finds the segment and the next one not joined at their ends. For example, if
        /// the first segment has length 3 and is not joined to the next, the offset becomes 4. A
        /// hit at index 1 of the second segment then gives views 5 and 6.
        /// </summary>
        public IShapeSegment _findSegment(IPoint point)
        {
            var pointsLength = 0.0;
            var curves = new List<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>();
            foreach (var curve in _seriesCurves)
            {
                foreach (var item in curve._getSeriesCurveSegments())
                {
                    curves.push(item);
                }
            }
            for (var i = 0; i < curves.Count; i++)
            {
                var isPointInside = curves[i]._hittest(point);       //判断 point 是否在指定线段上
                if (isPointInside != -1)
                {
                    var pointViews = _viewportPointViews();

                    var startPointView = pointViews[(int)(pointsLength + isPointInside)];
                    // The modulo wraps the end index back to 0 when the hit is on the last edge,
                    // such as the closing edge of a polar loop.
                    var endPointView = pointViews[((int)(pointsLength + isPointInside + 1)) % pointViews.Count];

                    return new _ShapeSegment(startPointView, endPointView);
                }

                pointsLength += curves[i]._getSegmentLength();       // 从第二个起始点开始算， 否则会重复计算
                if (i + 1 < curves.Count && !_isDisjoin(curves[i], curves[i + 1]))
                {
                    pointsLength += 1;
                }

            }
            return null;
        }



        public List<ISymbolCartesianPointView> _getSymbolCartesianPointViews()
        {
            return _getPointViews();
        }

        /// <summary>
        /// The render object is also used as the style target. The base style, series colour and
        /// data point style are applied once, and fill is cleared so that lines are stroked only.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>> seriesShape)
        {
            render.beginTransform();
            {
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, _defaultStyle());
                _applyColor(render);
                _applyDataPointStyle(render, context);
                render.fill = _CssColor._none();

                foreach (var segment in seriesShape)
                {
                    // Segments with no locations are skipped. Otherwise the segment takes its line
                    // style from its last location's data point style option.
                    var lastPoint = _lastCartesianPointViewInPhysicalRectangle(segment);
                    if (lastPoint != null)
                    {
                        render.beginTransform();
                        {
                            var style = lastPoint._getDataPointStyleOption();
                            // The order sets precedence: the last point's style first, then
                            // selection and hover plot styles, then _applyLineStyle, which applies
                            // its own layers on top.
                            _OptionUtility._applyLineStyleFromStyleOption(render, style);
                            this._applyPlotLineStyle(render, context);
                            this._applyLineStyle(render, context, style);
                            segment._drawShape(render, context);
                        }
                        render.restoreTransform();
                    }
                }
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Returns the segment's last location, or null when the segment has none.
        /// </summary>
        private IDataPointXyLocation _lastCartesianPointViewInPhysicalRectangle(ISeriesCurveSegment<ISymbolCartesianPointView> segment)
        {
            var pointViews = segment._getLocations();

            if (pointViews.Count <= 0)
            {
                return null;
            }

            return pointViews[pointViews.Count - 1];
        }

        /// <summary>
        /// Gathers the segments of all curves, in curve order, into one flat list and renders them
        /// together.
        /// </summary>
        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            var seriesShape = new List<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>();
            foreach (var curve in _seriesCurves)
            {
                var curveSegments = curve._getSeriesCurveSegments();

                foreach (var segment in curveSegments)
                {
                    seriesShape.push(segment);
                }
            }

            _renderSeriesGraphicShape(render, context, seriesShape);
        }

        /// <summary>
        /// Tests the point against each curve segment shape. _cancel is cleared before each shape
        /// and set together with _contained once a shape contains the point. The result is false
        /// when no shape reports containment.
        /// </summary>
        public bool _seriesShapeContains(IPoint point)
        {
            var containTraverseContext = new _ContainTraverseContext();
            var traverseCallback = new ITraverseCallbackWithContextAndIndex<ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>, IContainTraverseContext>(
                (shape, index, context) =>
                {
                    context._cancel = false;

                    if (shape._contains(point.x, point.y))
                    {
                        context._contained = true;
                        context._cancel = true;
                    }
                });
            _traverseSeriesShape(traverseCallback, containTraverseContext);

            return containTraverseContext._contained;
        }

        /// <summary>
        /// Builds one _SeriesCurve per run. Each point view's coordinate is set from _buildPoint
        /// first, which may be null when its Y is unusable.
        /// </summary>
        private IReadOnlyList<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>> _calculateSeriesSegments(List<ISymbolCartesianPointView> pointViews)
        {
            var segments = _calculateSeriesCurves(pointViews);

            var seriesSegments = new List<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>>();

            for (var i = 0; i < segments.Count; i++)
            {
                var points = new List<ISymbolCartesianPointView>();
                foreach (var pointView in segments[i].asArray())
                {
                    pointView._setCoordinateValue(_buildPoint(pointView));
                    points.push(pointView);
                }

                seriesSegments.Add(new _SeriesCurve(this, points));
            }

            return seriesSegments;
        }

        //处理交互
        private void _applyLineStyle(IStyle style, IRenderContext context, IDataPointStyleOption apiStyle)
        {
            // Layers go from the plot configuration, through the series and internal series
            // options, to the API style, and each later one overrides the earlier ones. Selected
            // or unselected styles follow only when the plot area has a selection, and the hover
            // style is applied last.
            _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointLineStyleOption(style, _getSeriesStyleOption());
            _OptionUtility._applyDataPointLineStyleOption(style, _getInternalSeriesStyleOption());
            _OptionUtility._applyDataPointLineStyleOption(style, apiStyle);
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, _internalSelectedStyle());
                    _OptionUtility._applyDataPointLineStyleOption(style, context.apiSelectedStyle);
                }
                else
                {
                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointLineStyleOption(style, _internalUnselectedStyle());
                }
            }
            if (_isHover())
            {
                _OptionUtility._applyDataPointLineStyleOption(style, _getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// Applies only the selection and hover line styles, with no base layers. The API selected
        /// style is used only when the context supplies one.
        /// </summary>
        private void _applyPlotLineStyle(IStyle style, IRenderContext context)
        {
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyLineStyleFromStyleOption(style, _getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, _getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, _internalSelectedStyle());
                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyLineStyleFromStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyLineStyleFromStyleOption(style, _getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, _getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyLineStyleFromStyleOption(style, _internalUnselectedStyle());
                }
            }

            if (_isHover())
            {
                _OptionUtility._applyLineStyleFromStyleOption(style, _getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// False whenever any of the four end points is null. True when one segment's start exactly
        /// equals the other's end, compared in either order.
        /// </summary>
        private bool _isDisjoin(ISegmentHittestShape a, ISegmentHittestShape b)
        {
            var aStart = a._getShapePoint(0);
            var aEnd = a._getShapePoint(a._getPointsLength() - 1);
            var bStart = b._getShapePoint(0);
            var bEnd = b._getShapePoint(b._getPointsLength() - 1);

            if (aStart == null || aEnd == null || bStart == null || bEnd == null)
            {
                return false;
            }

            if (aStart.x == bEnd.x && aStart.y == bEnd.y)
            {
                return true;
            }

            if (bStart.x == aEnd.x && bStart.y == aEnd.y)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Wraps the coordinates in a point and tests it against the line shape only, not the
        /// bounding rectangle.
        /// </summary>
        public bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            return _seriesShapeContains(point);
        }

        /// <summary>
        /// Returns the per-series override if one is set, otherwise the plot configuration's value.
        /// </summary>
        public LineAspect _getLineAspect()
        {
            return lineAspect;
        }

        /// <summary>
        /// Returns the curves from the last layout, or the initial empty list if layout has not
        /// run.
        /// </summary>
        public IReadOnlyList<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>> _getSeriesCurves()
        {
            return _seriesCurves;
        }
    }
}
