/*
 * Draws an area series on a cartesian plot and answers hit, tooltip and shape queries for it.
 * Layout splits the viewport point views into runs of connected points and turns each run into a
 * series area with upper and lower bounds. Each area cuts itself into pieces through a callback
 * that attaches a line builder chosen from the line aspect. Drawing, containment tests and shape
 * export all walk those pieces, so they reflect the most recent layout, and the area list stays
 * empty until layout has run once.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Area series view whose owner group supplies the base line, the axis views and the per-point
    /// x and y scale values that the area geometry is built from.
    /// </summary>
    public class _AreaCartesianSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition,TOwnerView , ICartesianSeriesData, ISymbolCartesianPointView>, IAreaCartesianSeriesView, IAreaSeriesGraphicShapeView, ISeriesGraphicShapeView, IDisplayable, IWithContains, IQueryShowTooltipModel, IShowTooltipModel where TOwnerView : class, IAreaCartesianGroupView
    {
        /// <summary>
        /// Created once for this view; queryInterface hands it out for "line" requests, and
        /// _drawView flushes it.
        /// </summary>
        private readonly _DisplayablePipeLine _displayablePipeLine;

        /// <summary>
        /// Null means no override is set, so the getter falls back to the plot configuration's
        /// lineAspect; a value arrives through the property setter or a "lineAspect" rule action.
        /// </summary>
        private LineAspect? _lineAspect;
        /// <summary>
        /// Replaced on every layout with one area per connected run of point views; traversal,
        /// drawing and containment all read the current list.
        /// </summary>
        private List<ICrossPointSplitSeriesArea<IXyLocation>> _seriesAreas;

        /// <summary>
        /// Built lazily by _getAreaShapeSegmentedLineBuilder and then cached. Once it exists, a
        /// later change to lineAspect does not replace it here.
        /// </summary>
        private IAreaShapeSegmentedLineBuilder _lineBuilder;
        /// <summary>
        /// Built once in the constructor and handed to every _SeriesArea, so each piece an area
        /// creates receives the builder through _onCreateSeriesAreaPiece.
        /// </summary>
        private readonly ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea<IXyLocation>, IXyLocation, ISeriesAreaPiece> _createSeriesAreaPieceCallback;

        public _AreaCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data)
            : base(ownerView, data)
        {
            _lineAspect = null;
            _displayablePipeLine = new _DisplayablePipeLine(this);

            _seriesAreas = new List<ICrossPointSplitSeriesArea<IXyLocation>>();
            _lineBuilder = null;
            _createSeriesAreaPieceCallback = _onCreateSeriesAreaPiece();
        }

        /// <summary>
        /// The index passed to the new view is the current count of point views, so views are
        /// numbered in creation order. XY axis mode gets XY symbol views, and every other axis mode
        /// gets polar ones.
        /// </summary>
        protected override ISymbolCartesianPointView _createPointView(ICartesianPointData data) => _getAxisMode() == AxisMode.XY ?
            new _XySymbolCartesianPointView<_AreaCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count) :
            new _PolarSymbolCartesianPointView<_AreaCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count);

        public LineAspect lineAspect {
            // An explicit override wins; otherwise the plot configuration's value is read on each
            // access.
            get => _lineAspect == null ? _getDefinition()._plotConfigOption.lineAspect : _lineAspect.Value;
            set => _lineAspect = value;
        }

        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        {
            // A "lineAspect" rule action is handled here and never reaches the base class. A value
            // that does not convert to a LineAspect is ignored and leaves the current aspect as it
            // was.
            if(seriesPropertyName == "lineAspect")
            {
                var seriesEnumValueOrNull = _EnumExtension._toEnumValueOrNull(value, typeof(LineAspect));
                if(seriesEnumValueOrNull != null)
                {
                    lineAspect = _EnumExtension._enumValueToEnum<LineAspect>(seriesEnumValueOrNull.Value, typeof(LineAspect));
                }

                return;
            }

            // Every other property name goes to the base implementation.
            base._setRuleActionValue(seriesPropertyName, value);
        }

        /// <summary>
        /// Only the name "line" maps to the display pipeline; all other names are resolved by the
        /// base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name) => name == "line" ? _displayablePipeLine : base.queryInterface(name);

        public void _draw(IRender render, IRenderContext context) => _drawSeriesShape(render, context);

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool _cutOff() => false;
        /// <summary>
        /// Converts every area piece to a polygon, in traversal order. The context is null, so the
        /// traversal never cancels. Before any layout the list is empty.
        /// </summary>
        public override List<IShape> _shapes()
        {
            var shapeList = new List<IShape>();
            _traverseAreaPiece(new ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, ITraverseContext>((piece, index, context) =>
            {
                IPolygonShape polygon = piece._toPolygonShape();

                shapeList.push(polygon);
            }), null);
            return shapeList;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Base layout runs first; then the area list is rebuilt from the current viewport
            // point views and the owner's base line, which replaces the previous areas.
            base._layoutContent(render, rectangle, context);

            _seriesAreas = _createSeriesAreaPath(_viewportPointViews(), _owner._getBaseLine());
        }

        /// <summary>
        /// Colors are layered: the palette default, then either a vertical gradient or the series
        /// color, and last the plugin color policy. Each later step that yields a color overwrites
        /// fill and stroke.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var owner = _owner;
            var defaultColor = _getDefinition()._getPaletteColorProvider()._defaultColor();
            if (defaultColor != null) {
                style.fill = defaultColor;
                style.stroke = defaultColor;
            }
            if (_getGradientColorScale() != null)
            {
                // Both bounds start at 0, so the collected range always includes zero. For
                // example, upper values 5 and 20 give minY 0 and maxY 20, and lows of -4 give minY
                // -4.
                var maxY = 0d;
                var minY = 0d;

                var pointViews = _getPointViews();
                foreach (var pointView in pointViews)
                {
                    // Null point views and NaN bounds are skipped; both the upper and lower y of
                    // each point can widen the range.
                    if (pointView == null)
                    {
                        continue;
                    }

                    var range = owner._getYScaleValue(pointView);

                    if (range.upperY != null)
                    {
                        if(!Functions.isNaN(range.upperY) && range.upperY > maxY)
                        {
                            maxY = (double)range.upperY;
                        }

                        if (!Functions.isNaN(range.upperY) && range.upperY < minY)
                        {
                            minY = (double)range.upperY;
                        }
                    }

                    if (range.lowerY != null)
                    {
                        if(!Functions.isNaN(range.lowerY) && range.lowerY > maxY)
                        {
                            maxY = (double)range.lowerY;
                        }

                        if (!Functions.isNaN(range.lowerY) && range.lowerY < minY)
                        {
                            minY = (double)range.lowerY;
                        }
                    }
                }

                // The raw range is adjusted against the y axis scale, and the gradient's color
                // stops are computed over the adjusted start and end at 90 degrees.
                List<double> validValues = _getAxisRangeValuesByAxis(minY, maxY, owner._yAxisView());
                var startStep = validValues.get(0);
                var endStep = validValues.get(1);

                style.fill = _LinearGradientColor._fromDegree(90, _getGradientColorScale()._calculateColorStopsOfRange(startStep, endStep));
            }
            else
            {
                var color = _getSeriesColor();
                if (color != null)
                {
                    style.fill = color;
                    style.stroke = color;
                }
            }

            var plotView = _getPlotView();
            // The policy is built from the plot's plugin options and plugin collection; when no
            // policy is produced, the colors chosen above stand.
            var colorPolicy = _BuildInPlotColorPolicyBuilderCollection._defaultBuilders()._plotColorPolicy(plotView, plotView._getPlotDefinition()._plotConfigOption.plugins, plotView._getPlotDefinition()._pluginCollection);
            if (colorPolicy == null)
            {
                return;
            }
            var color2 = colorPolicy._buildColor(this);
            if (color2 != null)
            {
                style.fill = color2;
                style.stroke = color2;
            }
        }

        /// <summary>
        /// Pulls a value range toward the axis or toward zero, and only the first matching branch
        /// applies. Axis min 10, start 15, end 40 gives [10, 40]. Start -30, end -10 with axis max
        /// 5 gives [-30, 0]. Start 5, end 40 with axis min -10 gives [0, 40]. The axis scale must
        /// have both a minimum and a maximum, because .Value throws on an empty nullable.
        /// </summary>
        private List<double> _getAxisRangeValuesByAxis(double startValue, double endValue, IAxisView axis)
        {
            var min = axis._scaleModel._minimum.Value;
            var max = axis._scaleModel._maximum.Value;

            if(min >= 0 && startValue > min)
            {
                startValue = min;
            }
            else if(max <= 0 && endValue < max)
            {
                endValue = max;
            }
            else if(endValue > 0 && startValue > 0)
            {
                startValue = 0;
            }
            else if(endValue < 0 && startValue < 0)
            {
                endValue = 0;
            }

            return new List<double> { startValue, endValue };
        }

        /// <summary>
        /// Layers style options in a fixed order: the data-visualization style, then the plot
        /// altStyle (or the plot style when no altStyle is configured or the context is not alt),
        /// then the series style, then the internal series style, so a later option can overwrite
        /// an earlier one.
        /// </summary>
        protected override void _applyDataPointStyle(IStyle style, IRenderContext context)
        {
            _OptionUtility._applyStyleOption(style, _getDefinition()._getDvConfigOption().style);
            if (context._altStyle){
                if (_getDefinition()._plotConfigOption.altStyle != null){
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.altStyle);
                }
                else {
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
                }
            } else {
                _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
            }
            _OptionUtility._applyDataPointStyleOption(style, _getSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, _getInternalSeriesStyleOption());
        }

        /// <summary>
        /// Builds the alternate fill used for pieces with a negative range when the plot has no
        /// altStyle; it layers the plot, series and internal series options through the alt-style
        /// applier.
        /// </summary>
        protected void _applyDataPointAltStyle(IStyle style, IRenderContext context)
        {
            _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointAltlStyleOption(style, _getSeriesStyleOption());
            _OptionUtility._applyDataPointAltlStyleOption(style, _getInternalSeriesStyleOption());

            // Selection layers apply only when something in the plot area is selected. A selected
            // series gets the selected styles plus any API selected style from the context; an
            // unselected one gets the unselected styles.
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

            // The hover style is applied last, so it overrides the selection layers.
            if (_isHover())
            {
                _OptionUtility._applyDataPointAltlStyleOption(style, _getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            render.restoreTransform();
            // The drawing itself goes through the pipeline created for this view.
            _displayablePipeLine._flush(render, context);
        }

        /// <summary>
        /// Collects the quadrangle style from the base data-point style and from whichever
        /// selection and hover options apply. It returns null when none of them has one; otherwise
        /// it merges them in order: base, selected, API selected, unselected, hover. Selected and
        /// unselected never both contribute, because they come from opposite branches.
        /// </summary>
        private IQuadrangleStyleOption _buildQuadrangleStyleOption(IRenderContext context)
        {
            IDataPointStyleOption dataPointStyle = _getDataPointStyleOption();
            IQuadrangleStyleOption seriesQuadrangleStyle = dataPointStyle != null ? dataPointStyle.quadrangleStyle : null;
            ISelectionStyleOption selectedStyleOption;
            IQuadrangleStyleOption selectedSeriesQuadrangleStyle = null;
            IQuadrangleStyleOption selectedApiSelectedSeriesQuadrangleStyle = null;
            ISelectionStyleOption unselectedStyleOption;
            IQuadrangleStyleOption unselectedSeriesQuadrangleStyle = null;
            IDataPointStyleOption hoverStyleOption;
            IQuadrangleStyleOption hoverSeriesQuadrangleStyle = null;
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    selectedStyleOption = _getSelectedStyleOption();
                    selectedSeriesQuadrangleStyle = selectedStyleOption != null ? selectedStyleOption.quadrangleStyle : null;
                    var apiSelectedStyle = context.apiSelectedStyle;
                    if (apiSelectedStyle != null)
                    {
                        if (apiSelectedStyle.quadrangleStyle != null)
                        {
                            selectedApiSelectedSeriesQuadrangleStyle = apiSelectedStyle.quadrangleStyle;
                        }
                    }
                }
                else
                {
                    unselectedStyleOption = _getUnselectedStyleOption();
                    unselectedSeriesQuadrangleStyle = unselectedStyleOption != null ? unselectedStyleOption.quadrangleStyle : null;
                }
            }
            if (_isHover())
            {
                hoverStyleOption = _getPlotView()._getHoverStyleOption();
                hoverSeriesQuadrangleStyle = hoverStyleOption != null ? hoverStyleOption.quadrangleStyle : null;
            }
            if (seriesQuadrangleStyle == null
                && selectedSeriesQuadrangleStyle == null
                && selectedApiSelectedSeriesQuadrangleStyle == null
                && unselectedSeriesQuadrangleStyle == null
                && hoverSeriesQuadrangleStyle == null)
            {
                return null;
            }
            var ret = new _QuadrangleStyleOption();
            ret._mergeQuadrangleStyleOption(seriesQuadrangleStyle);
            ret._mergeQuadrangleStyleOption(selectedSeriesQuadrangleStyle);
            ret._mergeQuadrangleStyleOption(selectedApiSelectedSeriesQuadrangleStyle);
            ret._mergeQuadrangleStyleOption(unselectedSeriesQuadrangleStyle);
            ret._mergeQuadrangleStyleOption(hoverSeriesQuadrangleStyle);
            return ret;
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only a request for this view's own z level can hit the area shape.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var rectangle = _rectangle();
            // The cheap bounding-rectangle test runs first; the exact test then walks every area
            // piece.
            if (rectangle != null && rectangle.contains(point) && _contains(point.x, point.y))
            {
                var hitTestResult = new HitTestResult(
                    point,
                    this,
                    this,
                    ElementType.SeriesShape,
                    null
                );
                // A prediction that rejects the area hit makes the method return null, without
                // falling back to the base hit test.
                if (prediction != null && (prediction == null || prediction.predicate(hitTestResult) == false))
                {
                    return null;
                }

                return hitTestResult;
            }

            // Points outside the area shape are passed to the base hit test.
            return base._hitTest(point, currentZLevel, prediction);
        }


        /// <summary>
        /// True only when the point view's data scale filter type is Unfiltered; area building and
        /// run splitting drop points for which this is true.
        /// </summary>
        private bool _isDateSeriesPoint(ICartesianPointView pointView) => pointView._dataScaleFilteredType == ScaleFilteredType.Unfiltered;

        /// <summary>
        /// Returns this view as the tooltip model when the coordinates fall inside an area piece,
        /// and null otherwise.
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y) => contains(DrawingFactory.buildPoint(x, y)) ? this : null;

        public bool contains(IPoint point) => _contains(point.x, point.y);

        /// <summary>
        /// The series shape supplies no tooltip content of its own.
        /// </summary>
        public ITooltipContent _tooltipContent()
        {
            return null;
        }

        /// <summary>
        /// Finds the pair of consecutive viewport points around a screen position. In XY mode it
        /// compares x, or y when axes are swapped, and the comparison direction flips with a
        /// reversed x axis. Intervals are half-open: with unreversed, unswapped points at x 10 and
        /// 30, x 20 selects that pair, and x 30 falls to the next pair. It returns null if no pair
        /// matches.
        /// </summary>
        public IShapeSegment _findSegment(IPoint point)
        {
            if (_getAxisMode() == AxisMode.XY)
            {
                var pointViews = _viewportPointViews();

                for (var i = 0; i < pointViews.Count - 1; i++)
                {
                    var current = pointViews.get(i);
                    var next = pointViews.get(i + 1);

                    var downPt = _xyPointAxisValue(current);
                    var upPt = _xyPointAxisValue(next);
                    if (_getCartesianPlotView()._xAxisView()._scaleModel._getReversed())
                    {
                        if (_getSwapAxes())
                        {
                            if (downPt.y <= point.y && point.y < upPt.y)
                            {
                                return new _ShapeSegment(current, next);
                            }
                        }
                        else
                        {
                            if (downPt.x >= point.x && point.x > upPt.x)
                            {
                                return new _ShapeSegment(current, next);
                            }
                        }
                    }
                    else
                    {
                        if (_getSwapAxes())
                        {
                            if (downPt.y >= point.y && point.y > upPt.y)
                            {
                                return new _ShapeSegment(current, next);
                            }
                        }
                        else
                        {
                            if (downPt.x <= point.x && point.x < upPt.x)
                            {
                                return new _ShapeSegment(current, next);
                            }
                        }
                    }
                }
            }
            else
            {
                // In polar mode the position is converted to an angle around the group center and
                // compared against each point's value on the vertical axis.
                var pointViews = _viewportPointViews();
                // With fewer than two points there is no segment to return.
                if (pointViews.Count < 2)
                {
                    return null;
                }
                var axis = _owner._verticalAxisView();
                var scaleValues = pointViews.map(a => _getYAxisValue(axis, a));
                var cx = _getCartesianGroupView()._cx();
                var cy = _getCartesianGroupView()._cy();
                var angle = _polarAngle(cx, cy, point);

                for (var i = 0; i < scaleValues.Count - 1; i++)
                {
                    var temp1 = i;
                    var temp2 = i + 1;
                    var scaleValue1 = scaleValues.get(temp1);
                    var scaleValue2 = scaleValues.get(temp2);

                    if (_getCartesianPlotView()._xAxisView()._scaleModel._getReversed())
                    {
                        if (scaleValue1 != null && scaleValue2 != null)
                        {
                            var v1 = scaleValue1;
                            if (v1 >= angle && angle > scaleValue2)
                            {
                                return new _ShapeSegment(pointViews.get(temp1), pointViews.get(temp2));
                            }
                        }
                    }
                    else
                    {
                        if (scaleValue1 != null && scaleValue2 != null)
                        {
                            var v1 = scaleValue1;
                            if (v1 <= angle && angle < scaleValue2)
                            {
                                return new _ShapeSegment(pointViews.get(temp1), pointViews.get(temp2));
                            }
                        }
                    }
                }
                // When no consecutive pair brackets the angle, the closing segment from the last
                // point back to the first is returned, which covers the wrap-around gap.
                return new _ShapeSegment(pointViews.get(pointViews.Count - 1), pointViews.get(0));
            }

            return null;
        }

        /// <summary>
        /// Maps a point view's x scale value and upper y to a screen location through the group;
        /// the lower y is not used.
        /// </summary>
        private IPoint _xyPointAxisValue(ICartesianPointView pointView)
        {
            var group = _getCartesianGroupView();
            var x = group._getXScaleValue(pointView);
            var y = group._getYScaleValue(pointView);

            return group._getDataPointAxisValue(x, y.upperY);
        }

        private double? _getYAxisValue(IAxisView axis, ICartesianPointView pv)
        {
            var group = _getCartesianGroupView();
            // With swapped axes the x scale value is measured on the given axis; otherwise the
            // upper y is.
            var scaleValue = _getSwapAxes() ? group._getXScaleValue(pv) : group._getYScaleValue(pv).upperY;
            return axis._scaleModel._value(scaleValue);
        }

        /// <summary>
        /// Measures the angle of a point around the center (x, y), flipping the screen y difference
        /// so that up is positive, and normalizes it to [0, 2π). Angles below π/2 map to 2π minus
        /// the angle, and the rest map to 4π minus the angle, so the result grows clockwise within
        /// (1.5π, 3.5π]. Right of center gives 2π, below gives 2.5π, left gives 3π, and straight up
        /// gives 3.5π.
        /// </summary>
        private double _polarAngle(double x, double y, IPoint point)
        {
            var angle = (Math.atan2(new double?(y - point.y), new double?(point.x - x)) + 2 * Math.PI) % (2 * Math.PI);
            if(angle < Math.PI / 2)
            {
                return 2 * Math.PI - angle;
            } else
            {
                return 4 * Math.PI - angle;
            }
        }

        /// <summary>
        /// True when the group's x encoding is a category encoding.
        /// </summary>
        private bool _isStepText() => _getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition() is ICategoryEncodingDefinition;

        /// <summary>
        /// Splits point views into runs of connected points. For example, A, B, C, D where B and C
        /// are not connected give [[A, B], [C, D]]. Points with no x scale value, or flagged by
        /// _isDateSeriesPoint, are skipped without starting a new run. Connection is checked only
        /// between a kept point and the element right after it.
        /// </summary>
        private List<List<ICartesianPointView>> _calculateStackedViewpointsList(List<ICartesianPointView> pointViews, ICartesianGroupView group)
        {
            var pointViewsList = new List<List<ICartesianPointView>>();
            if (pointViews.Count <= 0)
            {
                return pointViewsList;
            }

            var axisMode = group._getAxisMode();
            var isStepText = _isStepText();
            var isGroupStacked = group._getCartesianPlotView()._isStack();
            var appendSeriesPoint = _canAppendPointView();

            // Works on a copy, so appending the closing point leaves the caller's list unchanged.
            pointViews = pointViews.slice();
            // For polar plots with category x, no stacking and appending allowed, the first point
            // is repeated at the end so the area closes around the circle.
            if(axisMode != AxisMode.XY && isStepText && isGroupStacked == false && appendSeriesPoint)
            {
                pointViews.push(pointViews.get(0));
            }

            var seriesIndex = 0d;

            for(int i = 0; i < pointViews.Count; i++)
            {
                var pointView = pointViews.get(i);
                var scaleValue = group._getXScaleValue(pointView);
                if (scaleValue != null && !_isDateSeriesPoint(pointView))
                {
                    // A run's list is created only when its first point arrives, so a break after
                    // the last point never leaves an empty trailing run.
                    if (pointViewsList.Count == seriesIndex)
                    {
                        pointViewsList.Add(new List<ICartesianPointView>());
                    }
                    else if (pointViewsList.get(seriesIndex) == null)
                    {
                        pointViewsList.set(seriesIndex, new List<ICartesianPointView>());
                    }
                    pointViewsList.get(seriesIndex).push(pointView);
                    if(i == pointViews.Count - 1)
                    {
                        break;
                    }

                    var nextPointView = pointViews.get(i + 1);
                    // A connected neighbor keeps the current run; otherwise the next kept point
                    // opens a new run.
                    if (_getConnectedStatus(pointView, nextPointView))
                    {
                        continue;
                    }

                    seriesIndex += 1;
                }
            }

            return pointViewsList;
        }

        /// <summary>
        /// Builds one series area per run. The upper bounds come from each point's upper y, and the
        /// lower bounds come from lower y values. Base and detail values are recorded for points
        /// that have an upper y. When a run has no lower bounds, they are filled from the base
        /// line.
        /// </summary>
        private List<ICrossPointSplitSeriesArea<IXyLocation>> _createSeriesAreaPath(List<ICartesianPointView> pointViews, IBaseLine baseLine) 
        {
            var seriesAreaList = new List<ICrossPointSplitSeriesArea<IXyLocation>>();

            var group = _getCartesianGroupView();
            var pointViewsList = _calculateStackedViewpointsList(pointViews, group);
            for (var index = 0; index < pointViewsList.Count; index++) {
                var pointviews = pointViewsList.get(index);
                var upBounds = new List<IXyLocation>();
                var downBounds = new List<IXyLocation>();

                var baseValues = new List<double>();
                var detailValues = new List<double>();
                for (var j = 0; j < pointviews.Count; j++)
                {
                    var pointView = pointviews.get(j) as ISymbolCartesianPointView;
                    var current = group._getXScaleValue(pointView);
                    if (current == null || _isDateSeriesPoint(pointView))
                    {
                        continue;
                    }

                    var yScaleValue = group._getYScaleValue(pointView);
                    if (yScaleValue.upperY != null && !Functions.isNaN(yScaleValue.upperY))
                    {
                        var point = group._getDataPointAxisValue(current, yScaleValue.upperY);
                        // The point view stores its screen coordinate and then serves as the upper
                        // bound location itself.
                        pointView._setCoordinateValue(point);
                        upBounds.push(pointView);
                    }

                    if (yScaleValue.lowerY != null && !Functions.isNaN(yScaleValue.lowerY))
                    {
                        var point = group._getDataPointAxisValue(current, yScaleValue.lowerY);
                        if (pointView._isRangePointView())
                        {
                            // Range point views get a lower bound that records whether the range
                            // is inverted, which later selects the alternate fill for the piece.
                            downBounds.push(new _RangeAreaPoint(point.x, point.y, _isNegativeRange(yScaleValue)));
                        }
                        else
                        {
                            downBounds.push(new _XyLocation(point.x, point.y));
                        }
                    }
                    // Points without an upper y add no base or detail values.
                    if (yScaleValue.upperY == null)
                    {
                        continue;
                    }
                    baseValues.push((double)current);
                    detailValues.push((double)yScaleValue.upperY);
                }

                // Fills lower bounds from the base line when the run produced none, and may merge
                // the run's values into the base line.
                _sortDownBounds(upBounds, downBounds, baseValues, detailValues, baseLine);

                seriesAreaList.push(new _SeriesArea<IXyLocation, ISeriesAreaPiece>(this, upBounds, downBounds, _createSeriesAreaPieceCallback));
            }

            return seriesAreaList;
        }

        /// <summary>
        /// Acts only when there are upper bounds, no lower bounds at all, and a base line. In XY
        /// mode, or with category x when the run's first and last upper bounds differ, the base
        /// line locations between the first and last base values become the lower bounds; a single
        /// base value takes only the first location.
        /// </summary>
        private void _sortDownBounds(List<IXyLocation> upBounds, List<IXyLocation> downBounds, List<double> baseValues, List<double> detailValues, IBaseLine baseLine)
        {
            if (upBounds.Count <= 0)
            {
                return;
            }
            if(downBounds.Count != 0)
            {
                return;
            }
            if(baseLine == null)
            {
                return;
            }

            var canvasOption = _getCartesianGroupView()._getCartesianPlotView()._getAxisMode();
            var isStepText = _isStepText();

            if(canvasOption == AxisMode.XY || (isStepText && !_aspectEquals(upBounds.get(0), upBounds.get(upBounds.Count - 1))))
            {
                var points = baseLine._getLocationsOnBaseLine(baseValues.get(0), baseValues.get(baseValues.Count - 1));

                if(baseValues.Count == 1 && points.Count > 0)
                {
                    downBounds.Add(points.get(0));
                } else
                {
                   downBounds.push(points.toArray());
                }
            }
            var isGroupStacked = _getCartesianGroupView()._isStack();
            // For non-stacked polar plots with category x, the first lower location is repeated at
            // the end so the lower edge closes like the upper one.
            if(canvasOption != AxisMode.XY && isStepText && isGroupStacked == false && downBounds.Count > 0)
            {
                downBounds.push(new _XyLocation(downBounds.get(0)._getX(), downBounds.get(0)._getY()));
            }
            var detailView = _getCartesianSeriesDataModel()._detailValue();
            if(detailView != null)
            {
                // The run's base and detail values are merged into the base line only when the
                // detail value definition's group casts to 1.
                if((int)detailView._definition()._group == 1)
                {
                    baseLine._mergeDataValuesToBaseLine(baseValues, detailValues);
                }
            }
        }

        /// <summary>
        /// Equal when both are the same reference, or when both x and y match.
        /// </summary>
        private bool _aspectEquals(IXyLocation source, IXyLocation target)
        {
            if(source == target)
            {
                return true;
            }
            else
            {
                if(source._getX() == target._getX())
                {
                    return source._getY() == target._getY();
                } else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Null bounds count as 0; the range is negative when lower exceeds upper. Upper 3 and
        /// lower 7 give true; upper null and lower 2 give true; upper 5 and lower 5 give false.
        /// </summary>
        private bool _isNegativeRange(_YValueRange range)
        {
            var upperY = _Utility._toNonNullNumber(range.upperY, 0);
            var lowerY = _Utility._toNonNullNumber(range.lowerY, 0);
            if(lowerY > upperY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The number of areas built by the last layout, as a double.
        /// </summary>
        public double _getAreaSeriesSegmentLength() => _seriesAreas.Count;

        /// <summary>
        /// Visits areas in order, passing each area's index; a non-null context with _cancel set
        /// stops before the next area.
        /// </summary>
        public void _traverseAreaSeriesSegment<TContext>(ITraverseCallbackWithContextAndIndex<ICrossPointSplitSeriesArea<IXyLocation>, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            var index = 0;
            while (index < _seriesAreas.Count)
            {
                callback(_seriesAreas.get(index), index, context);

                if (context != null)
                {
                    if (context._cancel)
                    {
                        break;
                    }
                }

                index += 1;
            }
        }

        /// <summary>
        /// Forwards every piece of every area to the callback through one wrapper that is created
        /// on first use and reused. The piece index is whatever each area passes. _cancel is
        /// checked after an area finishes, so setting it skips the remaining areas.
        /// </summary>
        public void _traverseAreaPiece<TContext>(ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            var index = 0;
            var traverseCallback = default(ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext>);
            while (index < _seriesAreas.Count)
            {
                var seriesArea = _seriesAreas.get(index);
                var currentCallback = traverseCallback ?? (traverseCallback = new ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext>((piece, pieceIndex, pieceContext) => {
                    callback(piece, pieceIndex, pieceContext);
                }));

                seriesArea._traverseAreaPiece(currentCallback, context);
                if (context != null)
                {
                    if (context._cancel)
                    {
                        break;
                    }
                }
                index += 1;
            }
        }


        /// <summary>
        /// Draws each piece in isolation: styles are cleared and a transform is opened, a fresh
        /// style is built, and the transform is restored after the piece is drawn.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ISeriesAreaPiece> seriesShape)
        {
            var isXy = _getDefinition()._plotConfigOption.axisMode == AxisMode.XY;
            foreach (var piece in seriesShape)
            {
                _StyleUtility._clearStyle(render);
                render.beginTransform();

                var currentStyle = _StyleUtility._buildStyle(null, null, null);
                context._altStyle = false;
                _applyStyle(currentStyle, context);

                // A piece with an inverted range lower point takes its fill and fill opacity from
                // an alternate style; stroke and the other properties stay from the normal style.
                // _altStyle is reset afterwards so the next piece starts from the normal style.
                if (_checkIsLowerPointContainInfinty(piece))
                {
                    context._altStyle = true;
                    var altFillStyle = _StyleUtility._buildStyle(null, null, null);
                    if (_getDefinition()._plotConfigOption.altStyle != null)
                    {
                        _applyStyle(altFillStyle, context);
                    }
                    else
                    {
                        _applyDataPointAltStyle(altFillStyle, context);
                    }

                    currentStyle.fill = altFillStyle.fill;
                    currentStyle.fillOpacity = altFillStyle.fillOpacity;

                    context._altStyle = false;
                }

                var seriesStyle = _buildQuadrangleStyleOption(context);
                // The quadrangle style reaches the piece through the context only in XY mode, and
                // it is cleared after the piece so it cannot leak into the next one.
                context._quadrangleStyle = isXy ? seriesStyle : null;
                context._isLowerSame = _isLowerSame(piece);

                _StyleUtility._applyAllStyle(render, currentStyle);
                if (seriesStyle != null)
                {
                    _OptionUtility._applyStyleOption(render, seriesStyle);
                }

                piece._drawPiece(render, context);

                context._quadrangleStyle = null;
                render.restoreTransform();
            }
        }


        /// <summary>
        /// Picks the builder from lineAspect: Line, Spline and Bezier get their own builders. Any
        /// other aspect is treated as a step aspect, with a plain step builder in XY mode or a
        /// radial one built around the group center in other modes.
        /// </summary>
        public IAreaShapeSegmentedLineBuilder _getAreaShapeSegmentedLineBuilder()
        {
            if (_lineBuilder == null)
            {
                var aspect = lineAspect;
                if (aspect == LineAspect.Line)
                {
                    _lineBuilder = new _AreaShapeSegmentedLineBuilder();
                }
                else if (aspect == LineAspect.Spline)
                {
                    _lineBuilder = new _AreaShapeSplineBuilder();
                }
                else if (aspect == LineAspect.Bezier)
                {
                    _lineBuilder = new _AreaShapeBezierCurveBuilder();
                }
                else
                {
                    var swapAxis = _getSwapAxes();
                    if (_getAxisMode() == AxisMode.XY)
                    {
                        _lineBuilder = new _AreaShapeStepLineBuilder(aspect, swapAxis);
                    }
                    else
                    {
                        var cx = _getCartesianGroupView()._cx();
                        var cy = _getCartesianGroupView()._cy();
                        _lineBuilder = new _AreaShapeRadialStepLineBuilder(aspect, swapAxis, cx, cy);
                    }
                }
            }
            return _lineBuilder;
        }

        /// <summary>
        /// Gathers the pieces of all areas first, then renders them in area order.
        /// </summary>
        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            var seriesAreaPieces = new List<ISeriesAreaPiece>();
            foreach (var seriesArea in _seriesAreas)
            {
                seriesArea._traverseAreaPiece(new ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, ITraverseContext>((piece, index, c) =>
                {
                    seriesAreaPieces.push(piece);
                }), null);
            }

            _renderSeriesGraphicShape(render, context, seriesAreaPieces);
        }

        /// <summary>
        /// True as soon as any piece contains the point; the containing piece sets _cancel so the
        /// traversal stops early. With no areas it returns the context's initial _contained value.
        /// </summary>
        public bool _seriesShapeContains(IPoint point)
        {
            var containCtx = default(_ContainTraverseContext);
            _traverseAreaPiece(new ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, IContainTraverseContext>((piece, index, ctx) => {
                ctx._cancel = false;
                if (piece._contains(point.x, point.y))
                {
                    ctx._contained = true;
                    ctx._cancel = true;
                }
            }), containCtx = new _ContainTraverseContext());
            return containCtx._contained;
        }


        /// <summary>
        /// True when any lower point of the piece is a range point with an inverted range;
        /// traversal stops at the first one found.
        /// </summary>
        private bool _checkIsLowerPointContainInfinty(ISeriesAreaPiece piece)
        {
            var traverseContext = new _TraverseContextNumber();
            piece._traverseLowerPoint(new ITraverseCallbackWithContextAndIndex<IXyLocation, _TraverseContextNumber>((lowerPoint, index, context) => {
                if (lowerPoint is IRangeAreaPoint)
                {
                    if ((lowerPoint as IRangeAreaPoint)._hasNegativeRange())
                    {
                        context._containsNegativeRange = true;
                        context._cancel = true;
                    }
                }
            }), traverseContext);
            return traverseContext._containsNegativeRange;
        }

        /// <summary>
        /// In XY mode, reports whether every lower point of the piece shares the first point's x,
        /// or y when axes are swapped, stopping at the first mismatch. Other axis modes always give
        /// false.
        /// </summary>
        private bool _isLowerSame(ISeriesAreaPiece piece)
        {
            if (_getAxisMode() == AxisMode.XY)
            {
                var traverseContext = new _TraverseContextNumber();
                piece._traverseLowerPoint(new ITraverseCallbackWithContextAndIndex<IXyLocation, _TraverseContextNumber>((lowerPoint, index, context) => {
                    if (index == 0)
                    {
                        context._firstPoint = lowerPoint;
                        context._isSame = true;
                    }
                    else
                    {
                        context._isSame = _getSwapAxes() ? context._firstPoint._getY() == lowerPoint._getY() : context._firstPoint._getX() == lowerPoint._getX();
                        if (!context._isSame)
                        {
                            context._cancel = true;
                        }
                    }
                }), traverseContext);
                return traverseContext._isSame;
            }

            return false;
        }

        /// <summary>
        /// Each piece is created with the builder returned at that moment by
        /// _getAreaShapeSegmentedLineBuilder, which is cached after the first call.
        /// </summary>
        private ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea<IXyLocation>, IXyLocation, ISeriesAreaPiece> _onCreateSeriesAreaPiece()
        {
            return new ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea<IXyLocation>, IXyLocation, ISeriesAreaPiece>((seriesArea, upPoints, downPoints, upStart, downEnd) =>
            {
                return new _SeriesAreaPiece<ISeriesArea, IXyLocation>(seriesArea, upPoints, downPoints, _getAreaShapeSegmentedLineBuilder(), upStart, downEnd);
            });
        }

        /// <summary>
        /// Wraps the coordinates in a point and tests them against the area pieces; contains and
        /// the hit test both rely on this.
        /// </summary>
        public bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            return _seriesShapeContains(point);
        }
    }
}
