/*
 * Builds and draws a filled area series for Cartesian, radar and polygonal axis modes. After base
 * layout, the viewport point views are split into runs of connected points. Each run becomes an
 * upper list of point locations and a lower list, taken from the points' lower values or, when
 * there are none, from the group baseline. Each run is wrapped in a series area whose pieces are
 * created through a callback that shares one lazily chosen line builder. Drawing, hit testing,
 * containment, tooltips and shape export all walk those pieces, so they reflect the areas built by
 * the most recent _layoutContent call. Styling layers option styles, palette, gradient and plot
 * color policy, then adds a per-piece alternate fill and a quadrangle style driven by selection
 * and hover.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Linq;
namespace GrapeCity.DataVisualization.Chart
{

    public class _AreaCartesianSeriesView : _BaseCartesianSeriesView<IAreaCartesianGroupView, ISymbolCartesianPointView>, IAreaCartesianSeriesView
    {
        /// <summary>
        /// Displayable pipeline that queryInterface returns for "pipeLine:IDisplayable"; _drawView
        /// flushes it inside a render transform.
        /// </summary>
        private readonly DisplayablePipeLine _pipeLine;
        /// <summary>
        /// Null means no override, and the lineAspect getter then falls back to the plot
        /// configuration. It is set through the property or a "lineAspect" rule action.
        /// </summary>
        private LineAspect? _lineAspect;
        /// <summary>
        /// One entry per connected run of points, replaced on every _layoutContent. It stays empty
        /// until the first layout, so drawing, _shapes and containment find nothing before then.
        /// </summary>
        private List<ICrossPointSplitSeriesArea> _crossPointSplitSeriesAreas;
        /// <summary>
        /// Created on first use by _getAreaShapeSegmentedLineBuilder and reused afterwards, so
        /// every piece of every area shares one builder.
        /// </summary>
        private IAreaShapeSegmentedLineBuilder _segmentedLineBuilder;
        /// <summary>
        /// Delegate bound to createSeriesPiece and handed to each _SeriesArea, so that areas build
        /// their pieces with this view's shared line builder.
        /// </summary>
        private readonly ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea, IXyLocation, ISeriesAreaPiece> _createAreaPieceCallback;

        public _AreaCartesianSeriesView(IAreaCartesianGroupView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
            _pipeLine = new DisplayablePipeLine(this);
            _crossPointSplitSeriesAreas = new List<ICrossPointSplitSeriesArea>();
            _segmentedLineBuilder = null;
            _createAreaPieceCallback = createAreaPieceCallback();
        }
        /// <summary>
        /// Picks the point view class by axis mode: Cartesian gets the Xy view, Radar the radial
        /// view, and anything else the polygonal view. The index argument is the current count of
        /// this series' point views, so views created one after another get consecutive indexes.
        /// </summary>
        protected override ISymbolCartesianPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data)
        {
            var axisMode = _getAxisMode();
            return axisMode == AxisMode.Cartesian ? new _XySymbolCartesianPointView(seriesView, data, seriesView._getCartesianPointViews().Count) :
                   axisMode == AxisMode.Radar ? new _RadialSymbolCartesianPointView(seriesView, data, seriesView._getCartesianPointViews().Count) :
                                                new _PolygonalSymbolCartesianPointView(seriesView, data, seriesView._getCartesianPointViews().Count);
        }
        public LineAspect lineAspect
        {
            get
            {
                // An explicit value wins; otherwise the plot configuration's lineAspect is used.
                return _lineAspect == null ? _getDefinition()._plotConfigOption.lineAspect : _lineAspect.Value;
            }
            set
            {
                _lineAspect = value;
            }
        }
        /// <summary>
        /// Handles the "lineAspect" rule action and sends every other property name to the base
        /// class.
        /// </summary>
        protected override void _setRuleActionValue(string seriesPropertyName, object value)
        { 
            if (seriesPropertyName == "lineAspect")
            {
                // Values that cannot be converted to a LineAspect give null and are ignored, which
                // leaves the current aspect unchanged.
                var lineAspect_value = _EnumExtension._toEnumValueOrNull(value, typeof(LineAspect));
                if (lineAspect_value != null)
                    this.lineAspect = _EnumExtension._enumValueToEnum<LineAspect>(lineAspect_value!.Value, typeof(LineAspect));
            }
            else
                base._setRuleActionValue(seriesPropertyName, value);
        }
        public override IQueryInterface queryInterface(string name)
        {
            // Exposes the pipeline under this fixed name; every other name is resolved by the base
            // view.
            if (name == "pipeLine:IDisplayable")
                return _pipeLine;
            else
                return base.queryInterface(name);
        }
        public void _draw(IRender render, IRenderContext context)
        {
            _drawSeriesShape(render, context);
        }
        public bool _contains(IPoint point)
        {
            return _seriesShapeContains(point);
        }
        public bool _cutOff()
        {
            return false;
        }
        /// <summary>
        /// Returns one polygon per area piece, in area order and then piece order; the list is
        /// empty before layout.
        /// </summary>
        public override List<IShape> _shapes()
        {
            var shapes = new List<IShape>();
            _traverseAreaPiece<ITraverseContext>((areaPiece, i, context) =>
            {
                var polygonShape = areaPiece._toPolygonShape();
                shapes.Add(polygonShape);
            }, null);
            return shapes;
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base layout runs first, so the areas are built from the viewport point views as
            // laid out for this rectangle, against the owner's current baseline.
            base._layoutContent(render, rectangle, context);
            _crossPointSplitSeriesAreas = createCrossPointSplitSeriesArea(_viewportPointViews(), _owner!._getBaseLine()!);
        }

        /// <summary>
        /// Colors are applied in layers, and each later layer overwrites the earlier ones: palette
        /// default, then either a gradient fill or the series color, then the plot color policy. In
        /// the gradient branch only the fill changes, so the stroke keeps the palette default.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            var plotView = (IAreaCartesianGroupView)_owner!;
            var defaultColor = _getDefinition()._getPaletteColorProvider()._defaultColor();
            if (defaultColor != null)
            {
                style.fill = defaultColor;
                style.stroke = defaultColor;
            }
            if (_getGradientColorScale() != null) 
            {
                // Both start at the opposite extremes, so the first finite value sets both. If no
                // point has a finite y, yMin stays at MaxValue and yMax at MinValue.
                var yMax = double.MinValue;
                var yMin = double.MaxValue;
                foreach (var pintView in _getPointViews())
                {
                    if (pintView != null)
                    {
                        var yValue = plotView._getYScaleValue(pintView);
                        // Upper and lower values both count, so a range area's gradient covers
                        // both of its edges.
                        if (yValue!.upperY != null && !Functions.isNaN(yValue.upperY))
                        {
                            if (yValue.upperY > yMax)
                                yMax = yValue.upperY.Value;
                            if (yValue.upperY < yMin)
                                yMin = yValue!.upperY.Value;
                        }
                        if (yValue!.lowerY != null && !Functions.isNaN(yValue.lowerY))
                        {
                            if (yValue.lowerY > yMax)
                                yMax = yValue.lowerY.Value;
                            if (yValue.lowerY < yMin)
                                yMin = yValue.lowerY.Value;
                        }
                    }
                }
                // The data extent is widened against the y axis scale before the gradient stops
                // are computed over it; the gradient runs at 135 degrees.
                var range = getRange(yMin, yMax, plotView._yAxisView());
                var xLowerValue = ArrayExtension.get(range, 0);
                var xHigherValue = ArrayExtension.get(range, 1);               
                style.fill = _LinearGradientColor._fromDegree(135, _getGradientColorScale()._calculateColorStopsOfRange(xLowerValue, xHigherValue));
            }
            else
            {
                var color = this.color;
                if (color != null)
                {
                    style.fill = color;
                    style.stroke = color;
                }
            }
            var plotView2 = _getPlotView();
            // The plot color policy, when one is built from the plot's plugins, has the last say
            // over fill and stroke.
            var plotColorPolicy = _BuildInPlotColorPolicyBuilderCollection._defaultBuilders()._plotColorPolicy(plotView2, plotView2._getDefinition()._plotConfigOption.plugins, plotView2._getDefinition()._pluginCollection!);
            if (plotColorPolicy == null)
                return;
            var color2 = plotColorPolicy._buildColor(this);
            if (color2 != null)
            {
                style.fill = color2;
                style.stroke = color2;
            }
        }
        /// <summary>
        /// Widens the data y extent toward the axis or toward zero, and only the first matching
        /// case applies. For example, with axis minimum 0 and data 10..50, the first case sets yMin
        /// to 0, giving [0, 50]. With an axis from -60 to 0 and data -50..-10, the second case sets
        /// yMax to 0. With an axis from -20 to 60 and data 10..50, the third case gives [0, 50].
        /// </summary>
        private List<double> getRange(double yMin, double yMax, IAxisView axisView) {
            var min = (double)axisView._scaleModel._minimum;
            var max = (double)axisView._scaleModel._maximum;
            if (min >= 0 && yMin > min)
                yMin = min;
            else if (max <= 0 && yMax < max)
                yMax = max;
            else if (yMax > 0 && yMin > 0)
                yMin = 0;
            else if (yMax < 0 && yMin < 0)
                yMax = 0;
            return new List<double> { yMin, yMax };
        }
        protected override void _applyDataPointStyle(IStyle style, IRenderContext context)
        {
            // Styles are layered from least to most specific, and later calls override earlier
            // ones: the definition's style, the plot's altStyle (when the context asks for it and
            // it exists) or plot style, the series style, and finally the internal style.
            _OptionUtility._applyStyleOption(style, _getDefinition()._getDvConfigOption()!.style);
            if (context._altStyle && _getDefinition()._plotConfigOption.altStyle != null)
                _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.altStyle);
            else
                _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointStyleOption(style, _seriesStyle());
            _OptionUtility._applyDataPointStyleOption(style, _internalStyle());
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The pipeline output is bracketed by a transform save and restore, so its drawing
            // state does not carry over to later views.
            render.beginTransform();
            _pipeLine!._flush(render, context);
            render.restoreTransform();
        }
        /// <summary>
        /// Merges quadrangle styles in a fixed order in which later ones win: series data point
        /// style, selected series style, API selected style, unselected style, hover style. Returns
        /// null when none of them exist.
        /// </summary>
        private IQuadrangleStyleOption? mergeQuadrangleStyleOption(IRenderContext context)
        {
            var dataPointStyle = _getDataPointStyleOption();
            var seriesQuadrangleStyle = dataPointStyle == null ? null : dataPointStyle.quadrangleStyle;

            IQuadrangleStyleOption? selectedPlotQuadrangleStyle = null,
           selectedSeriesQuadrangleStyle = null,
           unselectedQuadrangleStyle = null,
           seriesHoverQuadrangleStyle = null;
            // Selected and unselected styles apply only while something in the plot area is
            // selected. Hover applies independently of selection.
            if (context.hasSelectionInPlotArea)
            {
                if (_isSelected())
                {
                    var selectedStyleOption = _getSelectedStyleOption();
                    selectedSeriesQuadrangleStyle = selectedStyleOption == null ? null : selectedStyleOption.quadrangleStyle;
                    var apiSelectedStyle = context.apiSelectedStyle;
                    if (apiSelectedStyle != null)
                    {
                        if (apiSelectedStyle.quadrangleStyle != null)
                        {
                            selectedPlotQuadrangleStyle = apiSelectedStyle.quadrangleStyle;
                        }
                    }
                }
                else
                {
                    var unselectedStyleOption = _getUnselectedStyleOption();
                    unselectedQuadrangleStyle = unselectedStyleOption == null ? null : unselectedStyleOption.quadrangleStyle;
                }
            }
            if (_isHover())
            {
                var hoverStyleOption = _getPlotView()._getHoverStyleOption();
                seriesHoverQuadrangleStyle = hoverStyleOption == null ? null : hoverStyleOption.quadrangleStyle;
            }

            if (seriesQuadrangleStyle == null && selectedSeriesQuadrangleStyle == null && selectedPlotQuadrangleStyle == null &&
                unselectedQuadrangleStyle == null && seriesHoverQuadrangleStyle == null)
                return null;

            var mergedQuadrangleStyle = new _QuadrangleStyleOption();
            mergedQuadrangleStyle._mergeQuadrangleStyleOption(seriesQuadrangleStyle);
            mergedQuadrangleStyle._mergeQuadrangleStyleOption(selectedSeriesQuadrangleStyle);
            mergedQuadrangleStyle._mergeQuadrangleStyleOption(selectedPlotQuadrangleStyle);
            mergedQuadrangleStyle._mergeQuadrangleStyleOption(unselectedQuadrangleStyle);
            mergedQuadrangleStyle._mergeQuadrangleStyleOption(seriesHoverQuadrangleStyle);
            return mergedQuadrangleStyle;
        }
        public override IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            // Only answers at this view's z level. A point inside both the bounding rectangle and
            // an area piece gives a SeriesArea hit; otherwise the base hit test decides.
            if (_zLevel != currentZLevel)
                return null;
            var rectangle = _rectangle();
            if (rectangle != null && rectangle.contains(point) && _contains(point))
            {
                IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.SeriesArea);
                // A prediction, when given, can reject the hit, and then the result is null.
                if (prediction != null && (prediction == null || !prediction.predicate(hitTestResult)))
                    return null;
                return hitTestResult;
            }
            return base._hitTest(point, currentZLevel, prediction);
        }
        /// <summary>
        /// Points whose filtered scale type is Infinity are left out when runs are split and when
        /// locations are built.
        /// </summary>
        private bool isDiscontinuityPoint(ICartesianPointView pointView)
        {
            return pointView._dataScaleFilteredType == PinnedScaleValueType.Infinity;
        }
        public IShowTooltipModel? queryRelatedTooltipViewModel(double x, double y)
        {
            // The view itself is the tooltip model whenever the point lies inside one of its area
            // pieces.
            return contains(DrawingFactory.buildPoint(x, y)) ? this : null;
        }
        public bool contains(IPoint point)
        {
            return _contains(point);
        }
        public ITooltipContent? _tooltipContent()
        {
            return null;
        }
        #region implement _AreaSeriesView
        /// <summary>
        /// Finds the pair of consecutive viewport points that brackets the given point. In
        /// Cartesian mode it compares screen positions built from upper y values, using half-open
        /// intervals. For example, with points at x = 10, 20 and 30 on an unswapped, unreversed
        /// axis, point.x = 20 gives the segment (20, 30), while point.x = 30 matches nothing and
        /// returns null. Other modes compare angles instead.
        /// </summary>
        public IShapeSegment? _findSegment(IPoint point)
        {
            if (_getAxisMode() == AxisMode.Cartesian)
            {
                var viewports = _viewportPointViews();
                for (int i = 0; i < viewports.Count - 1; i++)
                {
                    var pintView = ArrayExtension.get(viewports, i)!;
                    var current = getDataPointAxisValue(pintView);
                    var next = getDataPointAxisValue(ArrayExtension.get(viewports, i + 1));
                    // A reversed x axis flips the comparison direction. With swapped axes, y is
                    // compared instead of x, and the descending and ascending roles trade places.
                    var before = _getCartesianPlotView()._xAxisView()._scaleModel._getReversed();
                    if (!before)
                    {
                        if (!_isSwapedAxes() && current.x <= point.x && point.x < next.x)
                            return new _ShapeSegment(pintView, ArrayExtension.get(viewports, i + 1));
                        if (_isSwapedAxes() && current.y >= point.y && point.y > next.y)
                            return new _ShapeSegment(pintView, ArrayExtension.get(viewports, i + 1));
                    }
                    else
                    {
                        if (!_isSwapedAxes() && current.x >= point.x && point.x > next.x)
                            return new _ShapeSegment(pintView, ArrayExtension.get(viewports, i + 1));
                        if (_isSwapedAxes() && current.y <= point.y && point.y < next.y)
                            return new _ShapeSegment(pintView, ArrayExtension.get(viewports, i + 1));
                    }
                }
            }
            else
            {
                var viewports = _viewportPointViews();
                // A polar segment needs at least two points; with fewer, the result is null.
                if (viewports.Count < 2)
                    return null;
                var axisView = _owner!._verticalAxisView();
                // Each viewport point is mapped through the owner's vertical axis scale. A null
                // result makes the is-double patterns below fail, so pairs involving that point
                // are skipped.
                var scaleValuers = ArrayExtension.map(viewports, i => getPointViewApartFromCenterDistance(axisView, i));
                var startCorrdinate = ((IAreaCartesianGroupView)_getCartesianGroupView())._cx();
                var endCorrdinate = ((IAreaCartesianGroupView)_getCartesianGroupView())._cy();
                // The given point's angle around the group center, measured the same way as
                // tapAngle.
                var angle = tapAngle(startCorrdinate, endCorrdinate, point);
                for (int i = 0; i < scaleValuers.Count - 1; i++)
                {

                    var currentIndex = i;

                    if (ArrayExtension.get(scaleValuers, i + 1) is double x_end && ArrayExtension.get(scaleValuers, currentIndex) is double x_start && !_getCartesianPlotView()._xAxisView()._scaleModel._getReversed())
                    {

                        if (angle >= x_start && angle < x_end)
                            return new _ShapeSegment(ArrayExtension.get(viewports, currentIndex)!, ArrayExtension.get(viewports, i + 1)!);
                    }
                    if (ArrayExtension.get(scaleValuers, i + 1) is double x_end_ && ArrayExtension.get(scaleValuers, currentIndex) is double x_start_ && _getCartesianPlotView()._xAxisView()._scaleModel._getReversed())
                    {
                        if (angle <= x_start_ && angle > x_end_)
                            return new _ShapeSegment(ArrayExtension.get(viewports, currentIndex)!, ArrayExtension.get(viewports, i + 1)!);
                    }
                }
                // No pair matched, so the closing segment from the last point back to the first is
                // returned, which wraps the ring around.
                return new _ShapeSegment(ArrayExtension.get(viewports, viewports.Count - 1)!, ArrayExtension.get(viewports, 0)!);
            }
            return null;
        }
        /// <summary>
        /// Screen location of a point from its x scale value and its upper y only; lower values are
        /// ignored here.
        /// </summary>
        private IPoint getDataPointAxisValue(ICartesianPointView pointView)
        {
            var groupView = _getCartesianGroupView();
            var currentXValue = groupView._getXScaleValue(pointView);
            var currentYValue = groupView._getYScaleValue(pointView);
            var current = groupView._getDataPointAxisValue(currentXValue, currentYValue!.upperY);
            return current;
        }
        private double? getPointViewApartFromCenterDistance(IAxisView axisView, ICartesianPointView pintView)
        {
            var groupView = _getCartesianGroupView();
            // With swapped axes the x scale value is used; otherwise the upper y.
            var value = _isSwapedAxes() ? groupView._getXScaleValue(pintView) : groupView._getYScaleValue(pintView)!.upperY;
            return axisView._scaleModel._value(value);
        }
        /// <summary>
        /// Normalises atan2 (with y flipped so that up is positive) into [0, 2π), then remaps it so
        /// that values grow clockwise from 12 o'clock over (1.5π, 3.5π]. For example: just right of
        /// top ≈ 1.5π, right = 2π, bottom = 2.5π, left = 3π, top itself = 3.5π.
        /// </summary>
        private double tapAngle(double centerX, double centerY, IPoint point)
        {
            var radius = (Math.atan2(new double?(centerY - point.y), new double?(point.x - centerX)) + 2 * Math.PI) %
                               (2 * Math.PI);
            return radius < Math.PI / 2 ? 2 * Math.PI - radius : 4 * Math.PI - radius;
        }
        private bool isCategoryXAxis()
        {
            return _getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition() is ICategoryEncodingDefinition;
        }
        /// <summary>
        /// Splits points into runs that each become one area. Points with no x value or a
        /// discontinuity are skipped. A new run starts whenever _getConnectedStatus reports that a
        /// point is not connected to the one after it. For example, points A, B, C, D with B not
        /// connected to C give [[A, B], [C, D]].
        /// </summary>
        List<List<ICartesianPointView>> splitViewPoint(List<ICartesianPointView> pointViews, ICartesianGroupView groupView)
        {
            List<List<ICartesianPointView>> list = new List<List<ICartesianPointView>>();
            // Empty input gives no runs and therefore no areas.
            if (pointViews.Count <= 0)
                return list;
            var axisMode = groupView._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
            var isCategory = this.isCategoryXAxis();
            var isStack = groupView._getCartesianPlotView()._isStack();
            var couldAddPoint = _canAppendPointView();
            // Works on a copy, so the push below does not change the caller's list.
            pointViews = ArrayExtension.slice(pointViews);
            // In non-Cartesian, category, non-stacked mode, the first point is appended at the end
            // so that the ring closes back on itself.
            if (axisMode != AxisMode.Cartesian && isCategory && isStack == false && couldAddPoint == true)
                ArrayExtension.push(pointViews, ArrayExtension.get(pointViews, 0)!);
            double index = 0;
            for (var i = 0; i < pointViews.Count; i++)
            {
                var pointView = ArrayExtension.get(pointViews, i)!;
                if (groupView._getXScaleValue(pointView) != null && isDiscontinuityPoint(pointView) == false)
                {
                    // A run's list is created only when a kept point reaches it, so skipped points
                    // never leave empty runs behind.
                    if (list.Count == index)
                        ArrayExtension.push(list, new List<ICartesianPointView>());
                    else if (ArrayExtension.get(list, index) == null)
                        ArrayExtension.set(list, index, new List<ICartesianPointView>());
                    var pointViewSet = ArrayExtension.get(list, index);
                    ArrayExtension.push(pointViewSet, pointView);
                    // The last point has no successor to test for connection.
                    if (i == pointViews.Count - 1)
                        break;
                    var next = ArrayExtension.get(pointViews, i + 1)!;
                    if (!_getConnectedStatus(pointView, next))
                        index += 1; 
                }
            }
            return list;
        }
        /// <summary>
        /// For each run, point views with a non-NaN upper y get their coordinate set and are
        /// themselves used as upper locations. Non-NaN lower values become plain locations, or
        /// range points flagged when lower exceeds upper.
        /// </summary>
        List<ICrossPointSplitSeriesArea> createCrossPointSplitSeriesArea(List<ICartesianPointView> pointViews, IBaseLine baseLine)
        {
            List<ICrossPointSplitSeriesArea> areaList = new List<ICrossPointSplitSeriesArea>();
            var groupView = _getCartesianGroupView();
            var setList = splitViewPoint(pointViews, groupView);
            for (var i = 0; i < setList.Count; i++)
            {
                var viewPoints = ArrayExtension.get(setList, i)!;

                List<IXyLocation> upperPoints = new List<IXyLocation>();
                List<IXyLocation> lowerPoints = new List<IXyLocation>();
                List<double> onlyMarkerXValue = new List<double>();
                List<double> onlyMarkerYValue = new List<double>();
                for (int j = 0; j < viewPoints.Count; j++)
                {
                    var pointView = ArrayExtension.get(viewPoints, j) as ISymbolCartesianPointView;
                    var xValue = groupView._getXScaleValue(pointView);
                    if(xValue != null)
                    {
                        if (!isDiscontinuityPoint(pointView))
                        {
                            var yValue = groupView._getYScaleValue(pointView);
                            if (yValue!.upperY != null)
                            {
                                if (!Functions.isNaN(yValue.upperY))
                                {
                                    var upperPoint = groupView._getDataPointAxisValue(xValue, yValue.upperY);
                                    pointView._setCoordinateValue(upperPoint);
                                    ArrayExtension.push<IXyLocation>(upperPoints, pointView);
                                }
                            }
                            if (yValue!.lowerY != null)
                            {
                                if (!Functions.isNaN(yValue.lowerY))
                                {
                                    var lowerPoint = groupView._getDataPointAxisValue(xValue, yValue.lowerY);
                                    if (pointView._isRangePointView())
                                        ArrayExtension.push<IXyLocation>(lowerPoints, new _RangeAreaPoint(lowerPoint.x, lowerPoint.y, judgeSeriesIsNegativeRangeValue(yValue)));
                                    else
                                        ArrayExtension.push<IXyLocation>(lowerPoints, new _XyLocation(lowerPoint.x, lowerPoint.y));
                                }

                            }
                            // Points with a null upper value are left out of the x and y value
                            // lists that feed the baseline merge.
                            if (yValue.upperY == null)
                                continue;
                            ArrayExtension.push(onlyMarkerXValue, xValue.Value);
                            ArrayExtension.push(onlyMarkerYValue, yValue.upperY!.Value);
                        }
                    }              
                }
                // The baseline merge must run before the area is constructed, because it may fill
                // the lower list when the run had no lower values.
                _mergeConnectModel(upperPoints, lowerPoints, onlyMarkerXValue, onlyMarkerYValue, baseLine);
                ArrayExtension.push<ICrossPointSplitSeriesArea>(areaList, new _SeriesArea<IXyLocation, ISeriesAreaPiece>(this, upperPoints, lowerPoints, _createAreaPieceCallback));
            }
            return areaList;
        }
        /// <summary>
        /// Acts only when the run has upper points, no lower points and a baseline exists. Lower
        /// points are then taken from the baseline between the first and last x values.
        /// </summary>
        void _mergeConnectModel(List<IXyLocation> upperPoints, List<IXyLocation> lowerPoints,List<double> xValueOfpoints,List<double> yValusOfPoints ,IBaseLine? baseLine)
        {
            if (upperPoints.Count > 0 && lowerPoints.Count == 0 && baseLine != null)
            {
                var axisMode = _getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
                var isCategory = this.isCategoryXAxis();
                // In radar or polygon mode a closed category ring is detected by the first and
                // last upper points coinciding, and then no baseline locations are added.
                if (axisMode == AxisMode.Cartesian || (isCategory && !isAxisPoint(ArrayExtension.get(upperPoints, 0)!, ArrayExtension.get(upperPoints, upperPoints.Count - 1)!)))
                {
                    var l = baseLine._getLocationsOnBaseLine(ArrayExtension.get(xValueOfpoints, 0), ArrayExtension.get(xValueOfpoints, xValueOfpoints.Count - 1));
                    // With a single x value, only the first baseline location is used; otherwise
                    // all of them are appended.
                    if (xValueOfpoints.Count == 1 && l.Count > 0)
                        ArrayExtension.push(lowerPoints, ArrayExtension.get(l, 0)!);
                    else
                        ArrayExtension.push(lowerPoints, ArrayExtension.toArray(l));
                }
                var isStack = _getCartesianGroupView()._isStack();
                // Repeats the first lower location at the end so that the lower edge of a
                // non-stacked category ring also closes.
                if (axisMode != AxisMode.Cartesian && isCategory && !isStack)
                    if (lowerPoints.Count > 0)
                        ArrayExtension.push<IXyLocation>(lowerPoints, new _XyLocation(ArrayExtension.get(lowerPoints, 0)!._getX(), ArrayExtension.get(lowerPoints, 0)!._getY()));
                var dataValueModel = _getCartesianSeriesDataModel()._detailValue();
                // For stacked detail values, this run's x and upper y values are merged into the
                // baseline.
                if (dataValueModel != null && dataValueModel._definition()._group == DetailValueGroup.Stack)
                    baseLine._mergeDataValuesToBaseLine(xValueOfpoints, yValusOfPoints);
            }
        }
        /// <summary>
        /// True for the same reference or for equal x and y coordinates.
        /// </summary>
        bool isAxisPoint(IXyLocation p1, IXyLocation p2)
        {
            if (p1 == p2)
                return true;
            var p1_x = p1._getX();
            var p2_x = p2._getX();
            if (p1_x == p2_x)
                return p1._getY() == p2._getY();
            return false;
        }
        /// <summary>
        /// Missing values count as 0. For example, upper 5 and lower 8 gives true, while upper 8
        /// and lower null (read as 0) gives false.
        /// </summary>
        bool judgeSeriesIsNegativeRangeValue(_YValueRange yValueRange)
        {
            var upper = yValueRange.upperY == null ? 0 : yValueRange.upperY;
            var lower = yValueRange.lowerY == null ? 0 : yValueRange.lowerY;
            return lower > upper;
        }
        #endregion

        #region Display
        public List<ISymbolCartesianPointView> _getSymbolCartesianPointViews()
        {
            return _getPointViews();
        }
        public double _getAreaSeriesSegmentLength()
        {
            // Number of connected runs built at the last layout, returned as a double.
            return _crossPointSplitSeriesAreas.Count;
        }

        /// <summary>
        /// Visits areas in order and stops after any callback sets _cancel on a non-null context.
        /// </summary>
        public void _traverseAreaSeriesSegment<TContext>(ITraverseSeriesSegmentCallBack<ICrossPointSplitSeriesArea, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (var i = 0; i < _crossPointSplitSeriesAreas.Count; i++)
            {
                callback(ArrayExtension.get(_crossPointSplitSeriesAreas, i)!, i, context);
                if (context != null && context._cancel == true)
                    break;
            }
        }
        /// <summary>
        /// Each area walks its own pieces with the shared context, and a cancel is checked between
        /// areas as well.
        /// </summary>
        public void _traverseAreaPiece<TContext>(ITraverseSeriesAreaPieceCallBack<ISeriesAreaPiece, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (var i = 0; i < _crossPointSplitSeriesAreas.Count; i++)
            {
                var crossPointSplitArea = ArrayExtension.get(_crossPointSplitSeriesAreas, i)!;
                crossPointSplitArea._traverseAreaPiece(callback, context);
                if (context != null && context._cancel == true)
                        break;
            }
        }
        /// <summary>
        /// Styles and draws each piece inside its own transform, starting from a cleared render
        /// style. Pieces whose lower edge holds a negative range take the fill and fill opacity of
        /// the alternate style. The quadrangle style is passed through the context only in
        /// Cartesian mode and is cleared after each piece, so it does not leak into the next one.
        /// </summary>
        public void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ISeriesAreaPiece> seriesShape) 
        {
            var isPolygonMode = _getDefinition()._plotConfigOption.axisMode == AxisMode.Cartesian;
            foreach (var seriesPiece in seriesShape)
            {
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                // _altStyle is forced off before the base style is built and turned off again
                // after the alternate pass, so _applyDataPointStyle sees the intended branch.
                context._altStyle = false;
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _applyStyle(style, context);
                if (isEmptyPoint(seriesPiece))
                {
                    context._altStyle = true;
                    var altStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                    _applyStyle(altStyle, context);
                    style.fill = altStyle.fill;
                    style.fillOpacity = altStyle.fillOpacity;
                    context._altStyle = false;
                }
                var quadrangleStyle = mergeQuadrangleStyleOption(context);
                context._quadrangleStyle = isPolygonMode ? quadrangleStyle : null;
                context._isLowerSame = isLowerSame(seriesPiece);
                _StyleUtility._applyAllStyle(render, style);
                _OptionUtility._applyStyleOption(render, quadrangleStyle);
                seriesPiece._drawPiece(render, context);
                context._quadrangleStyle = null;
                render.restoreTransform();
            }
        }
        public IAreaShapeSegmentedLineBuilder _getAreaShapeSegmentedLineBuilder()
        {
            // Chooses the builder from lineAspect on first use. None, Spline and Bezier map to
            // their own builders; any other aspect is treated as a step. Cartesian steps know
            // whether axes are swapped, and radial steps also get the group center.
            if(_segmentedLineBuilder is null)
            {
                var lineAspect = this.lineAspect;
                if (lineAspect == LineAspect.None)
                    _segmentedLineBuilder = new _AreaShapeSegmentedLineBuilder();
                else if (lineAspect == LineAspect.Spline)
                    _segmentedLineBuilder = new _AreaShapeSplineBuilder();
                else if (lineAspect == LineAspect.Bezier)
                    _segmentedLineBuilder = new _AreaShapeBezierCurveBuilder();
                else
                {
                    var swapAxis = _isSwapedAxes();
                    if (_getAxisMode() == AxisMode.Cartesian)
                    {
                        _segmentedLineBuilder = new _AreaShapeStepLineBuilder(lineAspect, swapAxis);
                    }
                    else
                    {
                        var startX = ((IAreaCartesianGroupView)_getCartesianGroupView())._cx();
                        var startY = ((IAreaCartesianGroupView)_getCartesianGroupView())._cy();
                        _segmentedLineBuilder = new _AreaShapeRadialStepLineBuilder(lineAspect, swapAxis, startX, startY);
                    }
                }
            }
            return _segmentedLineBuilder!;
        }
        /// <summary>
        /// Collects the pieces of all areas into one list first, then styles and draws them in that
        /// order.
        /// </summary>
        public void _drawSeriesShape(IRender render, IRenderContext context)
        {
            var seriesShape = new List<ISeriesAreaPiece>();
            foreach (var crossSplitSeriesArea in _crossPointSplitSeriesAreas)
            {
                crossSplitSeriesArea._traverseAreaPiece<ITraverseContext>((piece, i, traverseContext) => seriesShape.Add(piece), null);
            }
            _renderSeriesGraphicShape(render, context, seriesShape);
        }
        public bool _seriesShapeContains(IPoint point)
        {
            // Stops at the first piece that contains the point.
            var context = new _ContainTraverseContext();
            this._traverseAreaPiece<IContainTraverseContext>((segment, i, traverseContext) =>
            {
                // _cancel is cleared on every visit, so traversal stops only once a piece contains
                // the point.
                traverseContext._cancel = false;
                if (segment._contains(point))
                {
                    traverseContext._contained = true;
                    traverseContext._cancel = true;
                }
            }, context);
            return context._contained;
        }
        /// <summary>
        /// Returns true when any lower point of the piece is a range point with a negative range;
        /// only those pieces get the alternate fill.
        /// </summary>
        bool isEmptyPoint(ISeriesAreaPiece seriesAreaPiece)
        {
            var area = new _Collector();
            seriesAreaPiece._traverseLowerPoint<ICollector>((point, scale, context) =>
            {
                if (point is IRangeAreaPoint)
                {
                    if ((point as IRangeAreaPoint)._hasNegativeRange())
                    {
                        context._contained = true;
                        context._cancel = true;
                    }
                }
            }, area);
            return area._contained;
        }
        /// <summary>
        /// Only in Cartesian mode: reports whether every lower point shares the first one's x, or
        /// its y when axes are swapped. Other modes always give false.
        /// </summary>
        bool isLowerSame(ISeriesAreaPiece seriesAreaPiece)
        {
            if (_getAxisMode() == AxisMode.Cartesian)
            {
                var context = new _Collector();
                seriesAreaPiece._traverseLowerPoint<ICollector>(collectXyLocation, context);
                return context._flag;
            }
            return false;
        }
        ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea, IXyLocation, ISeriesAreaPiece> createAreaPieceCallback()
        {
            return this.createSeriesPiece;
        }
        /// <summary>
        /// The first location sets the reference point and the flag. Each later one keeps the flag
        /// only if it matches on the compared coordinate; the first mismatch clears the flag and
        /// cancels the walk.
        /// </summary>
        void collectXyLocation(IXyLocation pointView, double index, ICollector callBack)
        {
            if (index == 0)
            {
                callBack._startPoint = pointView;
                callBack._flag = true;
                return;
            }
            if (_isSwapedAxes())
            {
                if (callBack._startPoint!._getY() == pointView._getY())
                    callBack._flag = true;
                else
                {
                    callBack._flag = false;
                    callBack._cancel = true;
                }
            }
            else
            {
                if (callBack._startPoint!._getX() == pointView._getX())
                    callBack._flag = true;
                else
                {
                    callBack._flag = false;
                    callBack._cancel = true;
                }
            }
        }
        /// <summary>
        /// Every piece gets the same lazily built line builder, along with the bounds and start
        /// point the area passes in.
        /// </summary>
        ISeriesAreaPiece createSeriesPiece(ICrossPointSplitSeriesArea crossSeriesArea, List<IXyLocation> upperPoints, List<IXyLocation> lowerPoints, IPoint boundle, IPoint startPoint)
        {
            return new _SeriesAreaPiece<ISeriesArea, IXyLocation>(crossSeriesArea, upperPoints, lowerPoints, _getAreaShapeSegmentedLineBuilder(), boundle, startPoint);
        }
        #endregion
    }
}
