/*
 * Base view for one group of cartesian series inside a plot. It builds series views from the
 * group's filtered series data and binds the group to horizontal and vertical axis views taken
 * from the layout's coordinate system. It then feeds the group's x and y dimensions into those
 * axes. Plot-wide settings such as swap axes, axis mode, offsets, center, stacking and percentage
 * are read from the owning plot view on every call instead of being stored here.
 * _attachCoordinateSystem must run before _initAxis, because _initAxis reads the axis fields it
 * fills and dereferences the X axis view without a null check. _initAxis then sets radial angles,
 * widens domain padding and flags points outside the axis bounds, and _layout registers and lays
 * out each series view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using Math = GrapeCity.DataVisualization.TypeScript.Math;
    using System.Collections.Generic;
    using TypeScript;
    public abstract class _BaseCartesianGroupView<TDefinition, TOwnerView, TData, TSeriesView> : _BaseView<TOwnerView>, ICartesianGroupView, IWithSeriesViews<TSeriesView>, IWithDefinition<TDefinition> where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, ICartesianPlotView, IWithDefinition<TDefinition> where TData : class, ICartesianGroupData where TSeriesView : class, ICartesianSeriesView
    {
        /// <summary>
        /// Group data model: the source of the series list, of the x/y dimensions applied to the
        /// axes, and, when it is an ICartesianMirrorGroupData, of the mirror direction and mirror
        /// group.
        /// </summary>
        protected readonly TData _data;

        /// <summary>
        /// Cache of series views: null until the first _getSeriesViews call, then returned
        /// unchanged on later calls.
        /// </summary>
        private IReadOnlyList<TSeriesView> __seriesViews = default;

        /// <summary>
        /// Assigned in _attachCoordinateSystem from whichever attached axis reports a horizontal
        /// orientation, whether that axis came from the X or the Y option.
        /// </summary>
        protected IAxisView ___horizontalAxisView = default;

        protected IAxisView ___verticalAxisView = default;

        /// <summary>
        /// Builds one series view. It may return null to skip a series; index is the count of views
        /// kept so far, so if the second of three series is skipped, the third gets index 1.
        /// </summary>
        protected abstract TSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index);

        public _BaseCartesianGroupView(TOwnerView ownerView, TData data) : base(ownerView) => _data = data;

        public TDefinition _getDefinition() => ((IWithDefinition<TDefinition>)_owner)._getDefinition();

        public int _getPointViewCount()
        {
            var rtn = 0;
            // The total is the sum of every series view's own point count, so it also builds the
            // series cache if needed.
            foreach (var seriesView in _getSeriesViews())
                rtn += seriesView._getPointViewCount();
            return rtn;
        }

        public int _getSeriesViewCount() => _getSeriesViews().Count;

        public bool _getSwapAxes() => _owner._getSwapAxes();

        public GrapeCity.DataVisualization.Options.AxisMode _getAxisMode() => _owner._getAxisMode();

        public IReadOnlyList<TSeriesView> _getSeriesViews()
        {
            if (__seriesViews == null)
            {
                var seriesViews = new List<TSeriesView>();
                foreach (var data in _data._getCartesianFilteredSeriesListData())
                {
                    var seriesView = _createCartesianSeriesView(data, seriesViews.Count);
                    if (seriesView != null)
                        seriesViews.push(seriesView);
                }
                __seriesViews = seriesViews;
            }
            return __seriesViews;
        }

        public IAxisView _horizontalAxisView() => ___horizontalAxisView;

        public IAxisView _verticalAxisView() => ___verticalAxisView;

        /// <summary>
        /// With swapped axes the X role is played by the vertical axis view, and _yAxisView below
        /// mirrors this.
        /// </summary>
        public IAxisView _xAxisView() => _getSwapAxes() ? _verticalAxisView() : _horizontalAxisView();

        public IAxisView _yAxisView() => _getSwapAxes() ? _horizontalAxisView() : _verticalAxisView();

        public double? _getXOffset() => _owner._getXOffset();

        public double? _getYOffset() => _owner._getYOffset();

        public bool _reversed() => _owner._reversed();

        public double _cx() => _owner._cx();

        public double _cy() => _owner._cy();

        public bool _isPercentage() => _owner._isPercentage();

        public bool _isStack() => _owner._isStack();

        public virtual void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
			// Looks up the coordinate system named by the definition. If it is not cartesian,
			// nothing is attached and both axis fields keep whatever they held before.
			var cs = _owner._getLayoutView()._coordinateSystemView(_getDefinition().coordinateSystemDefinition);
            var csView = cs as ICartesianCoordinateSystemView;

            if (csView != null)
            {
                // Both an X and a Y axis option are required; a missing one throws a RuntimeError
                // before any axis is attached.
                var x = _Utility._find(axisOptions, a => a.type == AxisType.X);
                var y = _Utility._find(axisOptions, a => a.type == AxisType.Y);
                if (x == null) throw new RuntimeError(ErrorCode.Argument_ValueCannotNull);
                if (y == null) throw new RuntimeError(ErrorCode.Argument_ValueCannotNull);

                var td = _getDefinition();
                var mirrorData = _data as ICartesianMirrorGroupData;
                // Null for ordinary groups; for mirror groups the direction is passed into each
                // axis attach.
                var isForwardDirection = mirrorData == null ? (bool?)null : mirrorData._isForwardDirection();
                var axisViewX = csView._attachAxisView(x, td, isForwardDirection);
                var axisViewY = csView._attachAxisView(y, td, isForwardDirection);

                if (axisViewX != null)
                {
                    // The field is chosen by orientation, not by axis type. If both attached axes
                    // share one orientation, the Y axis view overwrites the X one because it is
                    // assigned second.
                    if (axisViewX._getDefinition()._orientation == Orientation.Horizontal)
                        ___horizontalAxisView = axisViewX;
                    else if (axisViewX._getDefinition()._orientation == Orientation.Vertical)
                        ___verticalAxisView = axisViewX;
                }

                if (axisViewY != null)
                {
                    if (axisViewY._getDefinition()._orientation == Orientation.Horizontal)
                        ___horizontalAxisView = axisViewY;
                    else if (axisViewY._getDefinition()._orientation == Orientation.Vertical)
                        ___verticalAxisView = axisViewY;
                }

				var swapAxes = _getSwapAxes();
				// When axes are swapped, the horizontal axis receives the group's y dimension and
				// the vertical axis the x dimension.
				var xDimesion = swapAxes ? _data._y() : _data._x();
				var yDimension = swapAxes ? _data._x() : _data._y();

                if (___horizontalAxisView != null)
                {
                    // For a mirror group in cartesian mode, the axis first takes this group's
                    // dimension, then the forward direction, then the mirror group's dimension, so
                    // the one axis spans both groups.
                    if (mirrorData != null && _getAxisMode() == AxisMode.Cartesian)
                    {
                        var mirrorDimension = swapAxes ? mirrorData._mirrorGroup._y() : mirrorData._mirrorGroup._x();
                        var av = ___horizontalAxisView;
                        av._applyDimension(xDimesion);
                        av._setIsForwardDirection(mirrorData._isForwardDirection());
                        av._applyDimension(mirrorDimension);
                    }
                    else
                    {
                        ___horizontalAxisView._applyDimension(xDimesion);
                    }
                }

                if (___verticalAxisView != null)
                {
                    // The vertical axis follows the mirror path only in non-cartesian axis modes
                    // with unswapped axes; otherwise it just takes this group's y dimension.
                    if (mirrorData != null && _getAxisMode() != AxisMode.Cartesian && !swapAxes)
                    {
                        var mirrorDimension = swapAxes ? mirrorData._mirrorGroup._x() : mirrorData._mirrorGroup._y();
                        var av = ___verticalAxisView;
                        if (av == null) return;
                        av._applyDimension(yDimension);
                        av._setIsForwardDirection(mirrorData._isForwardDirection());
                        av._applyDimension(mirrorDimension);
                    }
                    else
                    {
                        ___verticalAxisView._applyDimension(yDimension);
                    }
                }
			}
        }

        /// <summary>
        /// previous is the stack base below the point and current its displayed value. Both stay
        /// null when the point has no display value.
        /// </summary>
        public _YValueRange _getYScaleValue(ICartesianPointView pointView)
        {
            double? previous = default;
            INumberStackValue displayValue = pointView._getDisplayValue();
            double? current = default;

            if (displayValue != null)
            {
                previous = displayValue.previous;
                current = displayValue.value;
            }
            return new _YValueRange(previous, current);
        }

        /// <summary>
        /// Picks the x position on the scale. Linear and log scales use the raw x value when it is
        /// a number, and time scales convert a Date through its valueOf. Every other case,
        /// including a missing axis, falls back to the point's index, as on a category axis.
        /// </summary>
        public double? _getXScaleValue(ICartesianPointView pointView)
        {
            var xAxisView = _xAxisView();

            var axisScale = xAxisView?._scaleModel._scale;
            if ((axisScale is ILinearAxisScale) || (axisScale is ILogAxisScale))
            {
                var value = pointView._getXValue();
                if (Functions.TypeOf(value) == "number")
                    return (double?)value;
            }
            else if (axisScale is ITimeAxisScale)
            {
                var value = pointView._getXValue();
                if (value != null)
                {
                    if (value.Value is Date date)
                        return xAxisView._scaleModel._getActualValue(value.valueOf());
                }
            }
            return pointView._getXValueIndex();
		}

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context) => _layoutContent(render, rectangle, context);

        protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) => _layoutSeriesViews(render, rectangle, context);

        protected virtual void _layoutSeriesViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var self = this;
            // The owner's visual view list is shared and kept across layouts; the indexOf check
            // stops a series view from being added twice when layout runs again.
            var myMinions = self._owner._visualViews;
            foreach (var seriesView in _getSeriesViews())
            {
                if (myMinions.indexOf((IModelView)seriesView) < 0)
                    myMinions.push((IModelView)seriesView);
                seriesView._layout(render, rectangle, context);
            }
        }

        public void _initAxis()
        {
            var horizontalAxisView = _horizontalAxisView();
            var verticalAxisView = _verticalAxisView();

            // A polygonal horizontal axis needs the vertical axis view to shape its edges.
            var polygonalAxis = horizontalAxisView as IPolygonalAxisView;
            if (polygonalAxis != null)
            {
                polygonalAxis._setOtherAxisView(verticalAxisView);
            }

            var xAxisView = _xAxisView();
            var yAxisView = _yAxisView();

            // Both modes receive the start angle in degrees, while sweep is converted to radians,
            // so a 360 degree sweep becomes 2π. Either cast fails if the axis views are not
            // radial.
            switch (_getAxisMode())
            {
                case AxisMode.Radial:
                    var radialAxisX = (IRadialAxisView)xAxisView;
                    radialAxisX._setStartAngleDegree(_owner._startAngle());
                    radialAxisX._sweep = _owner._sweep() * Math.PI / 180;
                    var radialAxisY = (IRadialAxisView)yAxisView;
                    radialAxisY._setStartAngleDegree(_owner._startAngle());
                    radialAxisY._sweep = _owner._sweep() * Math.PI / 180;
                    radialAxisX._innerRadius = _owner._innerRadius();
                    radialAxisY._innerRadius = _owner._innerRadius();
                    break;
                case AxisMode.Polygonal:
                    var polarAxisX = (IRadialAxisView)xAxisView;
                    polarAxisX._setStartAngleDegree(_owner._startAngle());
                    polarAxisX._sweep = _owner._sweep() * Math.PI / 180;
                    var polarAxisY = (IRadialAxisView)yAxisView;
                    polarAxisY._setStartAngleDegree(_owner._startAngle());
                    polarAxisY._sweep = _owner._sweep() * Math.PI / 180;
                    polarAxisX._innerRadius = _owner._innerRadius();
                    polarAxisY._innerRadius = _owner._innerRadius();
                    break;
            }

            _initAxisDomainPadding();

            // Bounds may be null, and a null bound does not clip anything.
            var xMax = xAxisView?._scaleModel._maximum;
            var xMin = xAxisView?._scaleModel._minimum;
            var yMax = yAxisView?._scaleModel._maximum;
            var yMin = yAxisView?._scaleModel._minimum;
            _clippingPointViews(xMin, xMax, yMin, yMax);
        }

        protected void _initAxisDomainPadding()
        {
            var xAxisView = _xAxisView();

            // Padding only grows: each end is replaced by the owner's padding when that is larger.
            // For example, domain padding [0.5, 0.5] with an owner minimum padding of 1 becomes
            // [1, 0.5].
            var domainPadding = xAxisView._scaleModel._getDomainPadding();
            if (domainPadding != null && _owner._xMinPadding() > domainPadding.get(0))
                domainPadding.set(0, _owner._xMinPadding());
            if (domainPadding != null && _owner._xMaxPadding() > domainPadding.get(1))
                domainPadding.set(1, _owner._xMaxPadding());
            if (domainPadding != null)
                xAxisView._scaleModel._setDomainPadding(domainPadding);
        }

        public void _clippingPointViews(double? xMin, double? xMax, double? yMin, double? yMax)
        {
            foreach (var seriesView in _getSeriesViews())
            {
                foreach (var pointView in seriesView._getCartesianPointViews())
                {
                    var x = default(double?);

                    // Cleared first so that flags from an earlier pass do not survive when the
                    // bounds change.
                    _resetValueIsOutOfAxesRange(pointView);
                    x = _getXScaleValue(pointView);
                    // A null or NaN x skips the x test. An x outside the bounds flags the point
                    // and skips the y test.
                    if (x != null && !(x is double.NaN))
                    {
                        if ((xMax != null && x > xMax) || (xMin != null && x < xMin))
                        {
                            pointView.valueIsOutOfAxesRange = true;
                            continue;
                        }
                    }
                    // The point is flagged when any of its y values falls outside the y bounds.
                    pointView.valueIsOutOfAxesRange = _isDataPointOutOfAxesRange(pointView._getYValues(true), yMin, yMax);
                }
            }
        }

        /// <summary>
        /// Null values are ignored, so an empty or all-null list is never out of range.
        /// </summary>
        private bool _isDataPointOutOfAxesRange(List<double?> values, double? yMin, double? yMax)
        {
            foreach (var value in values)
            {
                if (value == null)
                    continue;
                if ((yMax != null && value > yMax) || (yMin != null && value < yMin))
                    return true;
            }
            return false;
        }

        private void _resetValueIsOutOfAxesRange(ICartesianPointView pointView) => pointView.valueIsOutOfAxesRange = false;

        public ICartesianGroupData _getCartesianGroupDataModel() => _data;

        public ICartesianPlotView _getCartesianPlotView() => _owner;

        /// <summary>
        /// Visits each series view with the shared traversal helper, passing the caller's context
        /// through.
        /// </summary>
        public void _traverseCartesianSeriesView<TContext>(ITraverseCallbackWithContext<ICartesianSeriesView, TContext> callback, TContext context) where TContext : class, ITraverseContext => _TraverseUtility._traverseReadonlyArrayWithTraverseContext(callback, _getSeriesViews(), context);

        /// <summary>
        /// True as soon as any series view reports a selection.
        /// </summary>
        public bool _hasSelection()
        {
            foreach (var seriesView in _getSeriesViews())
            {
                if (seriesView._hasSelection())
                    return true;
            }
            return false;
        }

        public IReadOnlyList<ICartesianSeriesView> _getCartesianSeriesViews() => _getSeriesViews();

        /// <summary>
        /// Maps data values to plot coordinates. It returns null when either input is null or when
        /// either scale yields null or NaN.
        /// </summary>
        public IPoint _getDataPointAxisValue(double? dataPointXValue, double? dataPointYValue)
        {
            if (dataPointXValue == null || dataPointYValue == null)
                return null;
            var swapAxes = _getSwapAxes();
            var yValue = _yAxisView()._scaleModel._value(dataPointYValue);
            var xValue = _xAxisView()._scaleModel._value(dataPointXValue);
            if (xValue == null || xValue is double.NaN || yValue == null || yValue is double.NaN)
                return null;
            var x = _Utility._toNonNullNumber(xValue, 0);
            var y = _Utility._toNonNullNumber(yValue, 0);
            // After the swap, x and y hold horizontal and vertical positions, or radius and angle
            // in polar modes.
            if (swapAxes)
                (x, y) = (y, x);
            // Polar modes treat y as an angle in radians and x as a radius from the center. A
            // radius of 10 at angle 0 with center (100, 100) gives (110, 100).
            if (_getAxisMode() == AxisMode.Polygonal || _getAxisMode() == AxisMode.Radial)
            {
                var xxx = Math.cos(y) * x + _cx();
                var yyy = Math.sin(y) * x + _cy();
                return DrawingFactory.buildPoint(xxx, yyy);
            }

            return DrawingFactory.buildPoint(x, y);
        }

        /// <summary>
        /// The group itself is never a hit-test target; it always returns null.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) => null;
    }
}
