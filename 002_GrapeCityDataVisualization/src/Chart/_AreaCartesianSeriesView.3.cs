/*
 * Renders an area series on a Cartesian or polar plot. Each layout regroups the visible point
 * views into connected runs. Each run becomes an upper line and a lower line (filled from the
 * owner's baseline when the data has no lower values) and is wrapped in a series area whose pieces
 * draw through a line builder chosen from lineAspect. Drawing flushes a pipeline that contains
 * only this view, which leads to _draw, then _drawSeriesShape, then _renderSeriesGraphicShape. Hit
 * testing, tooltip queries, shape export and segment lookup all read the _areas list, so they
 * reflect the most recent _layoutContent.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaCartesianSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ISymbolCartesianPointView>, IAreaCartesianSeriesView, IAreaSeriesGraphicShapeView, IDisplayable, IWithContains, IQueryShowTooltipModel, IShowTooltipModel where TOwnerView : class, IAreaCartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Holds this view as its single displayable; it is flushed by _drawView and handed out by
        /// queryInterface("pipeline").
        /// </summary>
        private readonly _DisplayablePipeLine _pipeline;
        /// <summary>
        /// Null means no per-series override, so the lineAspect getter falls back to the plot
        /// option.
        /// </summary>
        private LineAspect? _lineAspect;
        /// <summary>
        /// Replaced on every layout, one entry per connected run of points; drawing, hit testing
        /// and traversal all read it.
        /// </summary>
        private List<ICrossPointSplitSeriesArea<IXyLocation>> _areas;
        /// <summary>
        /// Cached builder; it is created on first request by _getAreaShapeSegmentedLineBuilder and
        /// then reused.
        /// </summary>
        private IAreaShapeSegmentedLineBuilder _segmentedLineBuilder;
        /// <summary>
        /// Each piece this callback creates asks _getAreaShapeSegmentedLineBuilder for its builder,
        /// so all pieces share the cached one.
        /// </summary>
        private readonly ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea<IXyLocation>, IXyLocation, ISeriesAreaPiece> _createSeriesAreaPieceCallback;

        public _AreaCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
            _lineAspect = default;
            // The pipeline wraps only this view, so flushing it ends in this view's _draw.
            _pipeline = new _DisplayablePipeLine(new IDisplayable[] { this });
            _areas = new List<ICrossPointSplitSeriesArea<IXyLocation>>();
            _segmentedLineBuilder = null;
            // Created once here; _getAreasOfPointViews passes it to every new _SeriesArea.
            _createSeriesAreaPieceCallback = _createSeriesAreaPiece();
        }
        /// <summary>
        /// Passing the current point-view count as the index gives each new view the next index.
        /// Cartesian mode gets an XY symbol view and any other mode gets a polar one.
        /// </summary>
        protected override ISymbolCartesianPointView _createPointView(ICartesianPointData data)
        {
            return _getAxisMode() == AxisMode.Cartesian
                ? (ISymbolCartesianPointView)new _XySymbolCartesianPointView<_AreaCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count)
                : new _PolarSymbolCartesianPointView<_AreaCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count);
        }

        public LineAspect lineAspect
        {
            // After the setter has run once, the plot-level option is no longer consulted, because
            // the setter takes a non-nullable value and so cannot restore null.
            get => _lineAspect ?? _getDefinition()._plotConfigOption.lineAspect;
            set
            {
                _lineAspect = value;
            }
        }
        #region ConditionalFormattingRule
        /// <summary>
        /// A "lineAspect" rule converts its value to the enum. A value that does not convert is
        /// dropped without reaching the base. Every other property name goes to the base
        /// implementation.
        /// </summary>
        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        {
            if (seriesPropertyName == "lineAspect")
            {
                var enumValue = _EnumExtension._toEnumValueOrNull(value, typeof(LineAspect));
                if (enumValue != null)
                {
                    lineAspect = _EnumExtension._enumValueToEnum<LineAspect>(enumValue.Value, typeof(LineAspect));
                    return;
                }
            }
            else
            {
                base._setRuleActionValue(seriesPropertyName, value);
            }
        }
        #endregion

        #region IQueryInterface
        /// <summary>
        /// Only "pipeline" is answered here; every other name is resolved by the base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "pipeline":
                    return _pipeline;
            }
            return base.queryInterface(name);
        }
        #endregion

        #region IDisplayable
        public void _draw(IRender render, IRenderContext context)
        {
            _drawSeriesShape(render, context);
        }
        #endregion

        #region ISupportCutOff
        /// <summary>
        /// Always false for this series.
        /// </summary>
        public bool _cutOff()
        {
            return false;
        }
        #endregion

        #region IQueryShapes
        /// <summary>
        /// Produces one polygon for each area piece across all areas, in traversal order. A null
        /// context means no early stop.
        /// </summary>
        public override List<IShape> _shapes()
        {
            var shapes = new List<IShape>();
            _traverseAreaPiece<ITraverseContext>((area, index, context) =>
            {
                shapes.Add(area._toPolygonShape());
            }, null);

            return shapes;
        }
        #endregion

        #region _AreaCartesianSeriesView
        /// <summary>
        /// The base layout runs first so that the viewport point views and scales are current
        /// before the areas are rebuilt against the owner's baseline.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);

            _areas = _getAreasOfPointViews(_viewportPointViews(), _owner._getBaseLine());
        }

        #region _applyColor

        /// <summary>
        /// Colors are layered and each later step overrides the earlier ones: first the palette
        /// default, then either a gradient fill (which leaves the stroke as it was) or the series
        /// color, and finally a non-null color from the plot's color policy.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            TOwnerView owner = _owner;

            var defaultColor = _getDefinition()._getPaletteColorProvider()._defaultColor();
            if (defaultColor != null)
            {
                style.fill = defaultColor;
                style.stroke = defaultColor;
            }

            if (_getGradientColorScale() != null)
            {
                // The infinities let the first usable value set both bounds. For example, upper
                // values 3 and 7 with a lower value 1 give min 1 and max 7.
                double minValue = double.PositiveInfinity, maxValue = double.NegativeInfinity;
                foreach (var pointView in _getPointViews())
                {
                    if (pointView == null) continue;

                    var yValue = owner._getYScaleValue(pointView);
                    {
                        var upperY = yValue.upperY;
                        if (upperY != null && !Functions.isNaN(yValue.upperY))
                        {
                            if (upperY > maxValue) maxValue = upperY.Value;
                            if (upperY < minValue) minValue = upperY.Value;
                        }
                    }
                    {
                        var lowerY = yValue.lowerY;
                        if (lowerY != null && !Functions.isNaN(yValue.lowerY))
                        {
                            if (lowerY > maxValue) maxValue = lowerY.Value;
                            if (lowerY < minValue) minValue = lowerY.Value;
                        }
                    }
                }

                // Widens the range so it reaches the axis edge or zero, which anchors the gradient
                // at the filled baseline side.
                List<double> switchedValues = _switchValueRange(minValue, maxValue, owner._yAxisView());
                var switchedMinValue = switchedValues.get(0);
                var switchedMaxValue = switchedValues.get(1);

                // A 90-degree linear gradient whose color stops come from the scale evaluated over
                // the widened range.
                style.fill = _LinearGradientColor._fromDegree(90, _getGradientColorScale()._calculateColorStopsOfRange(switchedMinValue, switchedMaxValue));
            }
            else
            {
                var seriesColor = _getSeriesColor();
                if (seriesColor != null)
                {
                    style.fill = seriesColor;
                    style.stroke = seriesColor;
                }
            }

            var panelView = _getPlotView();
            // The policy builder receives the plot view, its plugin options and its plugin
            // collection. A null policy ends the method with the colors applied so far.
            var policy = _BuildInPlotColorPolicyBuilderCollection._defaultBuilders()._plotColorPolicy(panelView, panelView._getPlotDefinition()._plotConfigOption.plugins, panelView._getPlotDefinition()._pluginCollection);
            if (policy == null) return;
            var color = policy._buildColor(this);
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }

            return;
        }

        /// <summary>
        /// Only the first matching branch applies. With axis 0..10 and values 2..7, the first
        /// branch gives [0, 7]. With axis -10..-2 and values -8..-4, the second gives [-8, -2].
        /// With axis -5..10 and values 2..7, the third gives [0, 7]. With all values negative on a
        /// mixed axis, the fourth sets max to 0.
        /// </summary>
        private List<double> _switchValueRange(double minValue, double maxValue, IAxisView axisView)
        {
            // Both scale bounds must be assigned, because .Value on an empty nullable throws.
            double axisMinimum = axisView._scaleModel._minimum.Value;
            double axisMaximum = axisView._scaleModel._maximum.Value;
            if (axisMinimum >= 0 && minValue > axisMinimum)
            {
                minValue = axisMinimum;
            }
            else if (axisMaximum <= 0 && maxValue < axisMaximum)
            {
                maxValue = axisMaximum;
            }
            else if (maxValue > 0 && minValue > 0)
            {
                minValue = 0;
            }
            else if (maxValue < 0 && minValue < 0)
            {
                maxValue = 0;
            }
            return new List<double>() { minValue, maxValue };
        }

        #endregion

        #region _applyDataPointStyle
        /// <summary>
        /// Layers apply from broadest to narrowest: the DV style, then the plot alt style (only
        /// when the context asks for it and one exists) or else the plot style, then the series
        /// style and the internal series style.
        /// </summary>
        protected override void _applyDataPointStyle(IStyle style, IRenderContext context)
        {
            _OptionUtility._applyStyleOption(style, _getDefinition()._getDvConfigOption().style);
            if (context._altStyle && _getDefinition()._plotConfigOption.altStyle != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.altStyle);
            }
            else
            {
                _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
            }
            _OptionUtility._applyDataPointStyleOption(style, _getSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, _getInternalSeriesStyleOption());
        }
        #endregion
        /// <summary>
        /// Applies only the alt-style parts of the plot and series layers, then the selection
        /// layers and then hover. The selected layers (DV, plot, internal, API) and the unselected
        /// layers apply only when the plot area has a selection. _renderSeriesGraphicShape calls
        /// this only when the plot defines no altStyle.
        /// </summary>
        protected void _applyDataPointAltStyle(IStyle style, IRenderContext context)
        {
            _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointAltlStyleOption(style, _getSeriesStyleOption());
            _OptionUtility._applyDataPointAltlStyleOption(style, _getInternalSeriesStyleOption());

            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointAltlStyleOption(style, _internalSelectedStyle());
                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointAltlStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointAltlStyleOption(style, _internalUnselectedStyle());
                }
            }
            if (_isHover())
            {
                _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._plotConfigOption.hoverStyle);
            }
        }
        #endregion

        #region _drawView
        /// <summary>
        /// The transform is saved and restored around the flush so that transforms set while
        /// drawing do not leak to later views.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            _pipeline._flush(render, context);

            render.restoreTransform();
        }
        #endregion

        #region _buildQuadrangleStyleOption
        /// <summary>
        /// Gathers up to five quadrangle styles. The selected and unselected sources exclude each
        /// other because they come from opposite branches. The result is null when none exists;
        /// otherwise the styles are merged in a fixed order into a new option.
        /// </summary>
        private IQuadrangleStyleOption _buildQuadrangleStyleOption(IRenderContext context)
        {
            var seriesStyle = _getDataPointStyleOption();
            var seriesQuadrangleStyle = seriesStyle?.quadrangleStyle;
            //series custom styles
            IQuadrangleStyleOption seriesCustomSelectedQuadrangleStyle = null,
                seriesCustomUnselectedQuadrangleStyle = null,
                //api selected style
                chartCustomSelectedQuadrangleStyle = null,
                //chart custom hover style
                chartCustomHoverQuadrangleStyle = null;

            #region  Find Styles
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    //series custom selected style
                    var option = _getSelectedStyleOption();
                    seriesCustomSelectedQuadrangleStyle = option?.quadrangleStyle;

                    var apiSelectedStyle = context.apiSelectedStyle;
                    if (apiSelectedStyle != null)
                    {
                        if (apiSelectedStyle.quadrangleStyle != null)
                        {
                            chartCustomSelectedQuadrangleStyle = apiSelectedStyle.quadrangleStyle;
                        }
                    }
                }
                else
                {
                    var option = _getUnselectedStyleOption();
                    seriesCustomUnselectedQuadrangleStyle = option?.quadrangleStyle;
                }
            }
            if (_isHover())
            {
                var option = _getPlotView()._getHoverStyleOption();
                chartCustomHoverQuadrangleStyle = option?.quadrangleStyle;
            }
            #endregion

            // Null here makes the caller leave the context's quadrangle style null and apply no
            // quadrangle option.
            if (seriesQuadrangleStyle == null
                && seriesCustomSelectedQuadrangleStyle == null
                && chartCustomSelectedQuadrangleStyle == null
                && seriesCustomUnselectedQuadrangleStyle == null
                && chartCustomHoverQuadrangleStyle == null)
            {
                return null;
            }
            // Merge order: series style, series selected, API selected, series unselected, chart
            // hover.
            var style = new _QuadrangleStyleOption();
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, seriesQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, seriesCustomSelectedQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, chartCustomSelectedQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, seriesCustomUnselectedQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, chartCustomHoverQuadrangleStyle);
            return style;
        }
        #endregion

        #region ISupportHitTest
        /// <summary>
        /// The series counts as hit only at its own z-level, and only if the point lies in the view
        /// rectangle and inside an area piece. Other points fall through to the base hit test.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel) return null;
            var rectangle = _rectangle();
            if (rectangle != null
                && rectangle.contains(point)
                && _contains(point.x, point.y))
            {
                var hitTarget = new HitTestResult(point, this, this, ElementType.Series, null);
                // A series hit that the prediction rejects returns null rather than trying the
                // base hit test.
                if (prediction != null && !prediction.predicate(hitTarget))
                {
                    return null;
                }
                return hitTarget;
            }
            return base._hitTest(point, currentZLevel, prediction);
        }
        #endregion

        #region ISupportTooltip
        /// <summary>
        /// Only FilterOut counts as ignored. A null filter type, FilterIn, Empty and any other
        /// value all return false.
        /// </summary>
        private bool _isRangeIgnored(ICartesianPointView pointView)
        {
            var filterType = pointView._dataScaleFilteredType;
            if (filterType == null) return false;
            switch (filterType.Value)
            {
                case _DataScaleFilteredType.FilterIn:
                case _DataScaleFilteredType.Empty:
                    return false;
                case _DataScaleFilteredType.FilterOut:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns this view as the tooltip model whenever the coordinates fall inside any area
        /// piece.
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            if (contains(DrawingFactory.buildPoint(x, y))) return this;
            return null;
        }

        public bool contains(IPoint point)
        {
            return _contains(point.x, point.y);
        }

        /// <summary>
        /// No tooltip content is produced at series level.
        /// </summary>
        public ITooltipContent _tooltipContent()
        {
            return null;
        }
        #endregion

        #region IQueryElement
        /// <summary>
        /// Finds the pair of neighbouring viewport points that brackets the given point. In
        /// Cartesian mode it compares screen positions along x, or along y with swapped axes, and
        /// the direction flips with a reversed x axis. In polar mode it compares clockwise angles
        /// and falls back to the last-to-first closing segment.
        /// </summary>
        public IShapeSegment _findSegment(IPoint point)
        {
            if (_getAxisMode() == AxisMode.Cartesian)
            {
                var pointViews = _viewportPointViews();
                // Intervals are half-open. For positions 10, 20 and 30 on a non-reversed axis,
                // x=25 matches the pair (20, 30), and x=30 matches nothing, which leads to null.
                for (int i = 0; i < pointViews.Count - 1; i += 1)
                {
                    var p1 = pointViews.get(i);
                    var to = this._getPointPos(p1);
                    var p2 = pointViews.get(i + 1);
                    var tp = this._getPointPos(p2);
                    if (_getCartesianPlotView()._xAxisView()._scaleModel._getReversed())
                    {
                        // A reversed axis places later points at smaller coordinates, so the
                        // bracket test runs descending.
                        if (!_getSwapAxes()) { if (to.x >= point.x && point.x > tp.x) return new _ShapeSegment(p1, p2); }
                        else if (to.y <= point.y && point.y < tp.y) return new _ShapeSegment(p1, p2);
                    }
                    else
                    {
                        if (!_getSwapAxes()) { if (to.x <= point.x && point.x < tp.x) return new _ShapeSegment(p1, p2); }
                        else if (to.y >= point.y && point.y > tp.y) return new _ShapeSegment(p1, p2);
                    }
                }
            }
            else
            {
                //polar
                var pointViews = _viewportPointViews();
                // A segment needs at least two points.
                if (pointViews.Count < 2) return null;
                var axisView = _owner._verticalAxisView();
                var cx = _getCartesianGroupView()._cx();
                var cy = _getCartesianGroupView()._cy();
                // A point whose scale value resolves to null yields a null angle, and any pair
                // containing it is skipped.
                var angles = pointViews.map(a => _getAxisValue(axisView, a));
                var angle = _getAngle(cx, cy, point);
                for (int i = 0; i < angles.Count - 1; i += 1)
                {
                    var beginAngle = angles.get(i);
                    var endAngle = angles.get(i + 1);
                    if (_getCartesianPlotView()._xAxisView()._scaleModel._getReversed())
                    {
                        if (beginAngle != null && endAngle != null)
                        {
                            if (beginAngle >= angle && angle > endAngle)
                                return new _ShapeSegment(pointViews.get(i), pointViews.get(i + 1));
                        }
                    }
                    else
                    {
                        if (beginAngle != null && endAngle != null)
                        {
                            if (beginAngle <= angle && angle < endAngle)
                                return new _ShapeSegment(pointViews.get(i), pointViews.get(i + 1));
                        }
                    }

                }
                // Reached when no pair brackets the angle, so the point lies in the wedge that
                // closes the ring from the last point back to the first.
                return new _ShapeSegment(pointViews.get(pointViews.Count - 1), pointViews.get(0));
            }
            return null;
        }

        /// <summary>
        /// The position is computed from the upper y value, so range series are matched on their
        /// top edge.
        /// </summary>
        private IPoint _getPointPos(ICartesianPointView o)
        {
            var groupView = _getCartesianGroupView();
            var xValue = groupView._getXScaleValue(o);
            var yValue = groupView._getYScaleValue(o);
            return groupView._getDataPointAxisValue(xValue, yValue.upperY);
        }
        private double? _getAxisValue(IAxisView axisView, ICartesianPointView pointView)
        {
            var groupView = _getCartesianGroupView();
            // With swapped axes the x scale value is mapped, otherwise the upper y value; the
            // given axis's scale model converts either one.
            var xValue = _getSwapAxes() ? groupView._getXScaleValue(pointView) : groupView._getYScaleValue(pointView).upperY;
            return axisView._scaleModel._value(xValue);
        }
        /// <summary>
        /// The screen y axis is flipped and atan2 is normalised to [0, 2π), then remapped so the
        /// result grows clockwise from just past 12 o'clock (about 1.5π) to 3.5π at 12 o'clock.
        /// Right gives 2π, bottom 2.5π and left 3π.
        /// </summary>
        private double _getAngle(double cx, double cy, IPoint point)
        {
            var angle = (Math.atan2(cy - point.y, point.x - cx) + Math.PI * 2) % (Math.PI * 2);
            if (angle < Math.PI / 2) return Math.PI * 2 - angle;

            return Math.PI * 4 - angle;
        }

        private bool _isCategoryXEncoding()
        {
            return _getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition() is ICategoryEncodingDefinition;
        }

        /// <summary>
        /// Splits the points into runs that are drawn as separate areas. Points with a null x scale
        /// value or a FilterOut status are skipped. A new run starts whenever _getConnectedStatus
        /// reports that a used point is not connected to its successor. Empty input returns an
        /// empty list.
        /// </summary>
        private List<List<ICartesianPointView>> _getFilteredPointViews_before_SplitAreasForArea(List<ICartesianPointView> points, ICartesianGroupView groupView)
        {
            var areaPoints = new List<List<ICartesianPointView>>();
            if (points.Count <= 0) return areaPoints;
            var axisMode = groupView._getAxisMode();
            var isCategoryEncoding = _isCategoryXEncoding();
            var isStack = groupView._getCartesianPlotView()._isStack();
            var canAppendPointView = _canAppendPointView();
            var cachedPoints = points.slice();
            // For an unstacked polar series with category x encoding, the first point is appended
            // again so the run closes the loop.
            if (axisMode != AxisMode.Cartesian && isCategoryEncoding && !isStack && canAppendPointView)
            {
                cachedPoints.push(cachedPoints.get(0));
            }
            double count = 0;
            for (var i = 0; i < cachedPoints.Count; i += 1)
            {
                var point = cachedPoints.get(i);
                var xValue = groupView._getXScaleValue(point);
                if (xValue == null) continue;
                if (!_isRangeIgnored(point))
                {
                    // A run list is created only when its first point arrives, so a break after
                    // the last usable point leaves no empty trailing run.
                    if (areaPoints.Count == count)
                        areaPoints.Add(new List<ICartesianPointView>());
                    else if (areaPoints.get(count) == null)
                        areaPoints.set(count, new List<ICartesianPointView>());
                    areaPoints.get(count).push(point);
                    if (i != cachedPoints.Count - 1)
                    {
                        var nextPoint = cachedPoints.get(i + 1);
                        // The successor is the next raw point even when that point will itself be
                        // skipped. For A, B and C with B not connected to C, the result is [[A,
                        // B], [C]].
                        if (!_getConnectedStatus(point, nextPoint))
                        {
                            count += 1;
                        }
                    }
                }
            }
            return areaPoints;
        }


        /// <summary>
        /// For each run, the upper line holds the point views placed at their upper-y screen
        /// positions. The lower line holds plain or range-aware locations at lower y. The x and
        /// upper-y data values are kept for the baseline, and _makeBaseLine supplies a lower edge
        /// when the run has no lower values.
        /// </summary>
        private List<ICrossPointSplitSeriesArea<IXyLocation>> _getAreasOfPointViews(List<ICartesianPointView> pointViews, IBaseLine baseLines)
        {
            var areasOfPointViews = new List<ICrossPointSplitSeriesArea<IXyLocation>>();
            var groupView = _getCartesianGroupView();
            List<List<ICartesianPointView>> filteredAreaPointViews = _getFilteredPointViews_before_SplitAreasForArea(pointViews, groupView);
            for (var i = 0; i < filteredAreaPointViews.Count; i += 1)
            {
                var areaPointViews = filteredAreaPointViews.get(i);
                List<IXyLocation> upLine, downLine;
                List<double> dataValueXs, dataValueYUppers;
                upLine = new List<IXyLocation>();
                downLine = new List<IXyLocation>();
                dataValueXs = new List<double>();
                dataValueYUppers = new List<double>();
                for (var j = 0; j < areaPointViews.Count; j += 1)
                {
                    var i_point_view= areaPointViews.get(j);
                    // Only symbol point views can store a coordinate, so other views are left out
                    // of the area.
                    if(!(i_point_view is ISymbolCartesianPointView point_view))
                        continue;
                    var xValue = groupView._getXScaleValue(point_view);
                    if (xValue == null) continue;
                    if (_isRangeIgnored(point_view)) continue;
                    var yValue = groupView._getYScaleValue(point_view);
                    {
                        var upperY = yValue.upperY;
                        if (upperY != null && !Functions.isNaN(yValue.upperY))
                        {
                            var upLineValue = groupView._getDataPointAxisValue(xValue, yValue.upperY);
                            // The point view itself is stored after its coordinate is set, so the
                            // pieces read positions straight from the point views.
                            point_view._setCoordinateValue(upLineValue);
                            upLine.push(point_view);
                        }
                    }
                    {
                        var lowerY = yValue.lowerY;
                        if (lowerY != null && !Functions.isNaN(yValue.lowerY))
                        {
                            var downLineValue = groupView._getDataPointAxisValue(xValue, yValue.lowerY);
                            if (point_view._isRangePointView())
                            {
                                // Range points carry whether lower exceeds upper, which
                                // _hasNegativeRangeInLower later uses to choose the alt fill.
                                downLine.push(new _RangeAreaPoint(downLineValue.x, downLineValue.y, _isYValueRangeInverted(yValue)));
                            }
                            else
                            {
                                downLine.push(new _XyLocation(downLineValue.x, downLineValue.y));
                            }
                        }
                    }
                    // The two data-value lists are filled together, so they always have the same
                    // length.
                    if (yValue.upperY == null) continue;
                    dataValueXs.push(xValue.Value);
                    dataValueYUppers.push(yValue.upperY.Value);
                }
                _makeBaseLine(upLine, downLine, dataValueXs, dataValueYUppers, baseLines);
                areasOfPointViews.push(new _SeriesArea<IXyLocation, ISeriesAreaPiece>(this, upLine, downLine, _createSeriesAreaPieceCallback));
            }

            return areasOfPointViews;
        }

        /// <summary>
        /// Acts only for a non-empty upper line with no lower values and a non-null baseline, so
        /// range runs never read the baseline or merge into it.
        /// </summary>
        private void _makeBaseLine(List<IXyLocation> upLine, List<IXyLocation> downLines, List<double> dataValueXs, List<double> dataValueYUppers, IBaseLine baseLines)
        {
            if (upLine.Count <= 0) return;
            if (downLines.Count != 0) return;
            if (baseLines == null) return;
            var axisMode = _getCartesianGroupView()._getAxisMode();
            var isCategoryEncoding = _isCategoryXEncoding();
            // Baseline locations are requested between the run's first and last x in Cartesian
            // mode, or in polar category mode when the upper line is not already closed (first
            // point equal to last).
            if (axisMode == AxisMode.Cartesian || (isCategoryEncoding && !_isSameLocation(upLine.get(0), upLine.get(upLine.Count - 1))))
            {
                var lines = baseLines._getLocationsOnBaseLine(dataValueXs.get(0), dataValueXs.get(dataValueXs.Count - 1));
                // With one x value the range collapses to a single location, so only the first
                // returned location is used.
                if (dataValueXs.Count == 1 && lines.Count > 0)
                {
                    downLines.Add(lines.get(0));
                }
                else
                {
                    downLines.push(lines.toArray());
                }
            }

            var isStack = _getCartesianGroupView()._isStack();
            // An unstacked polar category series closes the lower edge by repeating its first
            // location.
            if (axisMode != AxisMode.Cartesian && isCategoryEncoding && !isStack && downLines.Count > 0)
            {
                downLines.Add(new _XyLocation(downLines.get(0)._getX(), downLines.get(0)._getY()));
            }

            var detailValue = _getCartesianSeriesDataModel()._detailValue();
            // For stacked series the run's values are merged into the baseline after its own lower
            // edge has been read, so this run sits on the baseline as it was before the merge.
            if (detailValue != null && detailValue._definition()._group == Group.Stack)
            {
                baseLines._mergeDataValuesToBaseLine(dataValueXs, dataValueYUppers);
            }
        }

        /// <summary>
        /// Same reference, or exactly equal x and y values.
        /// </summary>
        private bool _isSameLocation(IXyLocation pointTo, IXyLocation pointFrom)
        {
            if (pointTo == pointFrom) return true;
            var to = pointTo._getX();
            var from = pointFrom._getX();
            if (to == from)
            {
                var f = pointFrom._getY();
                var t = pointTo._getY();
                return f == t;
            }
            return false;
        }

        /// <summary>
        /// Null bounds count as 0. Upper null and lower 5 compare 5 &gt; 0 and return true.
        /// </summary>
        private bool _isYValueRangeInverted(_YValueRange range)
        {
            var rangeTo = _Utility._toNonNullNumber(range.upperY, 0);
            var rangeFrom = _Utility._toNonNullNumber(range.lowerY, 0);
            return rangeFrom > rangeTo;
        }
        #endregion

        #region ISupportAreaGraphicShape
        /// <summary>
        /// Counts runs, not pieces.
        /// </summary>
        public double _getAreaSeriesSegmentLength()
        {
            return _areas.Count;
        }
        public List<ISymbolCartesianPointView> _getSymbolCartesianPointViews()
        {
            return this._getPointViews();
        }

        /// <summary>
        /// Visits the areas in order and stops after the callback sets _cancel. A null context
        /// visits them all.
        /// </summary>
        public void _traverseAreaSeriesSegment<TContext>(ITraverseCallbackWithContextAndIndex<ICrossPointSplitSeriesArea<IXyLocation>, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            int index = 0;
            while (index < _areas.Count)
            {
                callback.Invoke(_areas.get(index), index, context);
                if (context != null && context._cancel)
                {
                    break;
                }
                index += 1;
            }
        }

        /// <summary>
        /// Each area walks its own pieces with a wrapper around the callback. This outer loop
        /// checks _cancel only between areas.
        /// </summary>
        public void _traverseAreaPiece<TContext>(ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            int i = 0;
            while (i < _areas.Count)
            {
                var area = _areas.get(i);
                ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext> callback_func = (a, b, c) => { callback.Invoke(a, b, c); };
                ((ISeriesArea)area)._traverseAreaPiece(callback_func, context);
                if (context != null && context._cancel) break;
                i += 1;
            }
        }
        /// <summary>
        /// Each piece is drawn inside its own transform with a cleared style. When a lower point
        /// reports a negative range, the fill and fill opacity come from an alt style built with
        /// the context flag set. The flag is reset afterwards so that later style layering uses the
        /// normal path.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ISeriesAreaPiece> seriesShape)
        {
            bool isCartisian = _getDefinition()._plotConfigOption.axisMode == AxisMode.Cartesian;
            foreach (var area in seriesShape)
            {
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                context._altStyle = false;
                var style = _StyleUtility._buildStyle(null, null, null, null);
                _applyStyle(style, context);
                if (_hasNegativeRangeInLower(area))
                {
                    context._altStyle = true;
                    var altStyle = _StyleUtility._buildStyle(null, null, null);
                    _applyStyle(altStyle, context);
                    if (_getDefinition()._plotConfigOption.altStyle == null)
                    {
                        _applyDataPointAltStyle(altStyle, context);
                    }
                    style.fill = altStyle.fill;
                    style.fillOpacity = altStyle.fillOpacity;
                    context._altStyle = false;
                }

                var quadrangleStyle = _buildQuadrangleStyleOption(context);
                // The context receives the quadrangle style only in Cartesian mode, while the
                // render has it applied in both modes.
                context._quadrangleStyle = isCartisian ? quadrangleStyle : null;
                // Tells the piece whether its lower edge collapses to a single line; this is
                // always false in polar mode.
                context._isLowerSame = _isRangeIgnoreStyle(area);
                _StyleUtility._applyAllStyle(render, style);
                _OptionUtility._applyStyleOption(render, quadrangleStyle);
                area._drawPiece(render, context);
                // Cleared so the next piece or view does not inherit it.
                context._quadrangleStyle = null;
                render.restoreTransform();
            }
        }

        /// <summary>
        /// Default gives straight segments, while Spline and BezierCurve give curves. Any other
        /// aspect gives a step builder: a Cartesian one, or a radial one built around the group's
        /// center. The choice is made once, and a later change to lineAspect does not replace the
        /// cached builder.
        /// </summary>
        public IAreaShapeSegmentedLineBuilder _getAreaShapeSegmentedLineBuilder()
        {
            if (_segmentedLineBuilder == null)
            {
                var lineAspect = this.lineAspect;

                if (lineAspect == LineAspect.Default)
                {
                    _segmentedLineBuilder = new _AreaShapeSegmentedLineBuilder();
                    return _segmentedLineBuilder;

                }
                else if (lineAspect == LineAspect.Spline)
                {
                    _segmentedLineBuilder = new _AreaShapeSplineBuilder();
                    return _segmentedLineBuilder;
                }
                else if (lineAspect == LineAspect.BezierCurve)
                {
                    _segmentedLineBuilder = new _AreaShapeBezierCurveBuilder();
                    return _segmentedLineBuilder;
                }
                else
                {
                    var swapAxis = _getSwapAxes();
                    if (_getAxisMode() == AxisMode.Cartesian)
                    {
                        _segmentedLineBuilder = new _AreaShapeStepLineBuilder(lineAspect, swapAxis);
                    }
                    else
                    {
                        var cx = _getCartesianGroupView()._cx();
                        var cy = _getCartesianGroupView()._cy();
                        _segmentedLineBuilder = new _AreaShapeRadialStepLineBuilder(lineAspect, swapAxis, cx, cy);
                    }
                    return _segmentedLineBuilder;
                }
            }
            return _segmentedLineBuilder;
        }

        /// <summary>
        /// All pieces of all areas are collected in order first, then rendered in one pass.
        /// </summary>
        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            var builder = new List<ISeriesAreaPiece>();
            foreach (var area in _areas)
            {
                ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, ITraverseContext> callback_func = (a, b, c) => { builder.push(a); };
                ((ISeriesArea)area)._traverseAreaPiece(callback_func, null);
            }
            _renderSeriesGraphicShape(render, context, builder);
        }

        ///<summary>
        ///Determines whether the series contains the point.
        ///</summary>
        public bool _seriesShapeContains(IPoint point)
        {
            // Each piece visit clears _cancel, and the first piece containing the point sets both
            // flags, which stops the traversal. With no pieces the result stays false.
            var traverseContext = new _ContainTraverseContext();
            _traverseAreaPiece<IContainTraverseContext>((piece, index, context) =>
            {
                context._cancel = false;
                if (piece._contains(point.x, point.y))
                {
                    context._contained = true;
                    context._cancel = true;
                }
            }, traverseContext);
            return traverseContext._contained;
        }

        /// <summary>
        /// True as soon as any lower point is a range point that reports a negative range; the
        /// traversal stops there.
        /// </summary>
        private bool _hasNegativeRangeInLower(ISeriesAreaPiece piece)
        {
            var traverseContext = new _IsLowerAllZeroTraverseContext();
            piece._traverseLowerPoint<_IsLowerAllZeroTraverseContext>(_HasNegativeRangeTraverseCallback, traverseContext);
            return traverseContext._hasNegativeRange;
        }

        private static void _HasNegativeRangeTraverseCallback(IXyLocation point, int index, _IsLowerAllZeroTraverseContext context)
        {
            if (point is IRangeAreaPoint rangePoint && rangePoint._hasNegativeRange())
            {
                context._hasNegativeRange = true;
                context._cancel = true;
            }
        }

        /// <summary>
        /// In Cartesian mode, true when every lower point shares the first lower point's x, or y
        /// with swapped axes. For x values 10, 10, 10 it returns true; for 10, 10, 12 it returns
        /// false at the third point. An empty lower edge leaves it false.
        /// </summary>
        private bool _isRangeIgnoreStyle(ISeriesAreaPiece piece)
        {
            if (_getAxisMode() != AxisMode.Cartesian) return false;
            var traverseContext = new _IsLowerAllZeroTraverseContext();
            piece._traverseLowerPoint<_IsLowerAllZeroTraverseContext>(_IsLowerAllZeroTraverseCallback, traverseContext);
            return traverseContext._allZero;
        }

        /// <summary>
        /// The first point seeds _previousPoint, which is never updated, so every later point is
        /// compared with the first.
        /// </summary>
        private void _IsLowerAllZeroTraverseCallback(IXyLocation point, int index, _IsLowerAllZeroTraverseContext context)
        {
            if (index == 0)
            {
                context._allZero = true;
                context._previousPoint = point;
                return;
            }
            if (_getSwapAxes() ? context._previousPoint._getY() == point._getY() : context._previousPoint._getX() == point._getX())
            {
                context._allZero = true;
                return;
            }
            context._allZero = false;
            context._cancel = true;
        }

        /// <summary>
        /// The builder is fetched when each piece is created, so every piece receives the cached
        /// instance.
        /// </summary>
        private ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea<IXyLocation>, IXyLocation, ISeriesAreaPiece> _createSeriesAreaPiece()
        {
            return (s, u, b, from, to) => { return new _SeriesAreaPiece<ISeriesArea, IXyLocation>(s, u, b, _getAreaShapeSegmentedLineBuilder(), from, to); };
        }

        /// <summary>
        /// Both _contains overloads test membership against the area pieces from the last layout.
        /// </summary>
        public bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            return _seriesShapeContains(point);
        }

        public bool _contains(IPoint point)
        {
            return _seriesShapeContains(point);
        }
        #endregion

        /// <summary>
        /// A fresh instance is created for each lower-point traversal, so no state carries over
        /// between pieces.
        /// </summary>
        private class _IsLowerAllZeroTraverseContext : ITraverseContext
        {
            public bool _cancel { get; set; }
            public int _index { get; set; }
            public bool _allZero { get; set; }
            public bool _hasNegativeRange { get; set; }
            public IXyLocation _previousPoint { get; set; }
        }
    }
}
