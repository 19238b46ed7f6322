/*
 * Builds and manages the series views of one cartesian plot group, and links the group to the x
 * and y axis views of the owning plot's coordinate system. The series views are created lazily
 * from the group's filtered series data and cached, and every later query, layout and clipping
 * pass goes through that cache. _attachCoordinateSystem must run first: it fills the horizontal
 * and vertical axis fields and applies the data dimensions to them. After that, _initAxis sets
 * radial settings and domain padding and then flags the point views that fall outside the axis
 * ranges. Most geometry and flag queries are passed on to the owning plot view.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base view for a group of cartesian series, where TSeriesView is the concrete series view
    /// type that subclasses create through _createCartesianSeriesView.
    /// </summary>
    public abstract class _BaseCartesianGroupView<TPlotView, TSeriesView> : _BaseView<TPlotView>, ICartesianGroupView where TPlotView : ICartesianPlotView where TSeriesView : ICartesianSeriesView
    {
        /// <summary>
        /// Cache filled on the first call to _getSeriesViews and never rebuilt by the code here, so
        /// later changes to the filtered series data are not picked up.
        /// </summary>
        private List<TSeriesView> _seriesViews;
        /// <summary>
        /// Stays null until _attachCoordinateSystem finds an attached axis with this orientation;
        /// callers such as _initAxisDomainPadding dereference the x axis without a null check.
        /// </summary>
        protected IAxisView ___horizontalAxisView;
        protected IAxisView ___verticalAxisView;
        protected readonly ICartesianGroupData _dataModel;

        /// <summary>
        /// May return null, in which case that series gets no view and takes no index.
        /// </summary>
        protected abstract TSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index);

        public _BaseCartesianGroupView(TPlotView ownerView, ICartesianGroupData dataModel) : base(ownerView)
        {
            _dataModel = dataModel;
        }

        public AxisMode _getAxisMode()
        {
            return _owner._getCartesianPlotDefinition()._getAxisMode();
        }

        protected bool _isSwapedAxes()
        {
            return _owner._isSwapedAxes();
        }

        public bool _getSwapAxes()
        {
            return _isSwapedAxes();
        }

        public int _getSeriesViewCount()
        {
            return _getSeriesViews().Count;
        }

        /// <summary>
        /// Sums the point views across all series views and forces the series views to be created
        /// if they are not yet cached.
        /// </summary>
        public int _getPointViewCount()
        {
            int count = 0;
            foreach (var seriesView in _getSeriesViews())
            {
                count += seriesView._getCartesianPointViews().Count;
            }
            return count;
        }

        /// <summary>
        /// Stops at the first series view that reports a selected point view.
        /// </summary>
        public bool _hasSelection()
        {
            foreach (var seriesView in _getSeriesViews())
            {
                if (seriesView._hasSelectedPointView())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The index passed to the factory is the number of views accepted so far, so a skipped
        /// series leaves no gap. For example, if the second of three series returns null, the third
        /// is created with index 1.
        /// </summary>
        protected List<TSeriesView> _getSeriesViews()
        {
            if (_seriesViews == null)
            {
                _seriesViews = new List<TSeriesView>();
                foreach (var seriesData in _dataModel._getCartesianFilteredSeriesListData())
                {
                    var seriesView = _createCartesianSeriesView(seriesData, _seriesViews.Count);
                    if (seriesView != null)
                    {
                        _seriesViews.push(seriesView);
                    }
                }
            }
            return _seriesViews;
        }

        public IAxisView _horizontalAxisView()
        {
            return ___horizontalAxisView;
        }

        public IAxisView _verticalAxisView()
        {
            return ___verticalAxisView;
        }

        /// <summary>
        /// With swapped axes the x axis is drawn vertically, so the logical x axis maps to the
        /// vertical view and the logical y axis maps to the horizontal view.
        /// </summary>
        public IAxisView _xAxisView()
        {
            if (!_isSwapedAxes())
            {
                return _horizontalAxisView();
            }
            else
            {
                return _verticalAxisView();
            }
        }

        public IAxisView _yAxisView()
        {
            if (!_isSwapedAxes())
            {
                return _verticalAxisView();
            }
            else
            {
                return _horizontalAxisView();
            }

        }

        public double? _getXOffset()
        {
            return _owner._getXOffset();
        }

        public double? _getYOffset()
        {
            return _owner._getYOffset();
        }

        public bool _reversed()
        {
            return _owner._reversed();
        }

        public double _cx()
        {
            return _owner._cx();
        }

        public double _cy()
        {
            return _owner._cy();
        }

        public bool _isPercentage()
        {
            return _owner._isPercentage();
        }

        public bool _isStack()
        {
            return _owner._isStack();
        }

        /// <summary>
        /// Does nothing unless the layout holds a cartesian coordinate system for the plot
        /// definition. It throws if the options lack either an X or a Y axis option.
        /// </summary>
        public virtual void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
            var coordinateSystemView = _owner._getLayoutView()._coordinateSystemView(_owner._getDefinition().coordinateSystemDefinition);
            if (coordinateSystemView != null)
            {
                if (coordinateSystemView is ICartesianCoordinateSystemView)
                {
                    var ct = (ICartesianCoordinateSystemView)coordinateSystemView;
                    // _Utility._find is used to pick an axis option of each type, and the result
                    // is checked for null below.
                    var axisOptionX = _Utility._find(axisOptions, option => option.type == AxisType.X);
                    var axisOptionY = _Utility._find(axisOptions, option => option.type == AxisType.Y);

                    if (axisOptionX == null)
                    {
                        throw new RuntimeError(ErrorCode.InvalidCartesianPlot_XAxis_NotExist);
                    }
                    if (axisOptionY == null)
                    {
                        throw new RuntimeError(ErrorCode.InvalidCartesianPlot_XAxis_NotExist);
                    }
                    var plotDefinition = _getCartesianPlotView()._getDefinition();
                    // For a mirror group, the axis direction comes from the group. Otherwise null
                    // is passed, which leaves the direction to the coordinate system.
                    var isForwardDirection = _dataModel is ICartesianMirrorGroupData ? ((ICartesianMirrorGroupData)_dataModel)._isForwardDirection() : (bool?)null;

                    var axisViewX = ct._attachAxisView(axisOptionX, plotDefinition, isForwardDirection);
                    var axisViewY = ct._attachAxisView(axisOptionY, plotDefinition, isForwardDirection);

                    // Axis views are sorted by orientation rather than by type. If both views
                    // report the same orientation, the Y view overwrites the X view because it is
                    // assigned second.
                    if (axisViewX != null)
                    {
                        if (axisViewX._getDefinition()._orientation == Orientation.Horizontal)
                        {
                            ___horizontalAxisView = axisViewX;
                        }
                        else if (axisViewX._getDefinition()._orientation == Orientation.Vertical)
                        {
                            ___verticalAxisView = axisViewX;
                        }
                    }
                    if (axisViewY != null)
                    {
                        if (axisViewY._getDefinition()._orientation == Orientation.Horizontal)
                        {
                            ___horizontalAxisView = axisViewY;
                        }
                        else if (axisViewY._getDefinition()._orientation == Orientation.Vertical)
                        {
                            ___verticalAxisView = axisViewY;
                        }
                    }
                    // The data dimensions follow the swap. For example, with swapAxes true the
                    // horizontal axis receives the group's y dimension.
                    var swapAxes = _isSwapedAxes();
                    IDimension axisMappingToX = swapAxes ? _dataModel._y() : _dataModel._x();
                    IDimension axisMappingToY = swapAxes ? _dataModel._x() : _dataModel._y();

                    if (___horizontalAxisView != null)
                    {
                        // A mirror group in cartesian mode applies its own dimension, then sets
                        // the axis direction, then applies the mirror group's dimension, so one
                        // horizontal axis spans both groups.
                        if (_dataModel is ICartesianMirrorGroupData && _getAxisMode() == AxisMode.Cartesian)
                        {
                            var md = (ICartesianMirrorGroupData)_dataModel;
                            var mirrorMappingToX = swapAxes ? md._mirrorGroup._y() : md._mirrorGroup._x();
                            var av = ___horizontalAxisView;
                            av._applyDimension(axisMappingToX);
                            av._setIsForwardDirection(md._isForwardDirection());
                            av._applyDimension(mirrorMappingToX);
                        }
                        else
                        {
                            ___horizontalAxisView._applyDimension(axisMappingToX);
                        }
                    }
                    if (___verticalAxisView != null)
                    {
                        // The vertical axis takes the mirror treatment only in non-cartesian modes
                        // without swapped axes. In every other case it gets just this group's
                        // dimension.
                        if (_dataModel is ICartesianMirrorGroupData && _getAxisMode() != AxisMode.Cartesian && !swapAxes)
                        {
                            var md = (ICartesianMirrorGroupData)_dataModel;
                            var mirrorMappingToY = swapAxes ? md._mirrorGroup._x() : md._mirrorGroup._y();
                            var av = ___verticalAxisView;
                            av._applyDimension(axisMappingToY);
                            av._setIsForwardDirection(md._isForwardDirection());
                            av._applyDimension(mirrorMappingToY);
                        }
                        else
                        {
                            ___verticalAxisView._applyDimension(axisMappingToY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the previous (stack base) and current display values as the y range. Both are
        /// null when the point has no display value.
        /// </summary>
        public _YValueRange _getYScaleValue(ICartesianPointView pointView)
        {
            double? value1 = null, value2 = null;
            var stackValue = pointView._getDisplayValue();
            if (stackValue != null)
            {
                value1 = stackValue.previous;
                value2 = stackValue.value;
            }
            return new _YValueRange(value1, value2);
        }

        /// <summary>
        /// Linear and log axes use the raw x value only when it is a number. Time axes convert a
        /// Date through the scale model's _getActualValue. In every other case, including category
        /// axes and non-numeric values, the point's x value index is used.
        /// </summary>
        public double? _getXScaleValue(ICartesianPointView pointView)
        {
            var xAxisView = _xAxisView();
            var axisScale = xAxisView != null ? xAxisView._scaleModel._scale : null;
            if (axisScale is ILinearAxisScale || axisScale is ILogAxisScale)
            {
                var value = pointView._getXValue();
                if (TypeScript.Functions.TypeOf(value) == "number")
                {
                    return (double?)value;
                }
            }
            else if (axisScale is ITimeAxisScale)
            {
                var value = pointView._getXValue();
                if (value != null)
                {
                    if (value.Value is TypeScript.Date)
                    {
                        return xAxisView._scaleModel._getActualValue(value.valueOf());
                    }
                }
            }
            return pointView._getXValueIndex();
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutContent(render, rectangle, context);
        }

        protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutSeriesViews(render, rectangle, context);
        }

        /// <summary>
        /// Each series view is added to the owner's visual view list at most once, so repeated
        /// layout passes do not create duplicates. Every series view is laid out in the same
        /// rectangle.
        /// </summary>
        protected virtual void _layoutSeriesViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var visualViews = _owner._visualViews;
            foreach (var seriesView in _getSeriesViews())
            {
                if (visualViews.indexOf(seriesView) < 0)
                {
                    visualViews.push(seriesView);
                }
                seriesView._layout(render, rectangle, context);
            }
        }

        /// <summary>
        /// The order matters here. Axes are linked and configured first, then padding is applied,
        /// and only after that are the scale bounds read for clipping, so the clipping uses the
        /// final minimum and maximum.
        /// </summary>
        public void _initAxis()
        {
            var horizontalAxisView = _horizontalAxisView();
            var verticalAxisView = _verticalAxisView();
            // Only a polygonal horizontal axis is given a reference to the vertical axis.
            if (horizontalAxisView is IPolygonalAxisView)
            {
                ((IPolygonalAxisView)horizontalAxisView)._setOtherAxisView(verticalAxisView);
            }

            var xAxisView = _xAxisView();
            var yAxisView = _yAxisView();
            if (_getAxisMode() == AxisMode.Radial || _getAxisMode() == AxisMode.Radial)
            {
                var xRadialAxisView = (IRadialAxisView)xAxisView;
                xRadialAxisView._setStartAngleDegree(_owner._startAngle());
                xRadialAxisView._innerRadius = _owner._innerRadius();
                // The owner's sweep is in degrees and is converted to radians here, so 360 becomes
                // 2π.
                xRadialAxisView._sweep = _owner._sweep() * Math.PI / 180;
                var yRadialAxisView = (IRadialAxisView)yAxisView;
                yRadialAxisView._sweep = _owner._sweep() * Math.PI / 180;
                yRadialAxisView._setStartAngleDegree(_owner._startAngle());
                yRadialAxisView._innerRadius = _owner._innerRadius();
            }
            _initAxisDomainPadding();
            var xMax = xAxisView == null ? (double?)null : xAxisView._scaleModel._maximum;
            var xMin = xAxisView == null ? (double?)null : xAxisView._scaleModel._minimum;
            var yMax = yAxisView == null ? (double?)null : yAxisView._scaleModel._maximum;
            var yMin = yAxisView == null ? (double?)null : yAxisView._scaleModel._minimum;
            _clippingPointViews(xMin, xMax, yMin, yMax);
        }

        /// <summary>
        /// Each side of the x axis domain padding is raised to at least the owner's padding and is
        /// never lowered. For example, padding [0.1, 0.2] with an owner minimum padding of 0.3
        /// becomes [0.3, 0.2]. Nothing changes when the scale model returns no padding.
        /// </summary>
        protected void _initAxisDomainPadding()
        {
            var xAxisView = _xAxisView();
            var domainPadding = xAxisView._scaleModel._getDomainPadding();
            if (domainPadding != null)
            {
                if (_owner._xMinPadding() > domainPadding.get(0))
                {
                    domainPadding.set(0, _owner._xMinPadding());
                }
            }
            if (domainPadding != null)
            {
                if (_owner._xMaxPadding() > domainPadding.get(1))
                {
                    domainPadding.set(1, _owner._xMaxPadding());
                }
            }
            if (domainPadding != null)
            {
                xAxisView._scaleModel._setDomainPadding(domainPadding);
            }
        }

        /// <summary>
        /// Every point view's flag is cleared first, so a point that is back in range loses a stale
        /// flag. A point is flagged when its x value lies outside the given x bounds, or otherwise
        /// when any of its y values lies outside the y bounds. A null bound leaves that side open.
        /// </summary>
        public void _clippingPointViews(double? xMin, double? xMax, double? yMin, double? yMax)
        {
            double? x = null;
            foreach (var seriesView in _getSeriesViews())
            {
                foreach (var pointView in seriesView._getCartesianPointViews())
                {
                    _resetValueIsOutOfAxesRange(pointView);
                    x = _getXScaleValue(pointView);
                    // A null or NaN x value is never out of range on x, so only its y values are
                    // checked.
                    if (x != null && !TypeScript.Functions.isNaN(x)
                        && (((xMax != null) && (x > xMax)) || ((xMin != null) && (x < xMin))))
                    {
                        pointView.valueIsOutOfAxesRange = true;
                    }
                    else
                    {
                        pointView.valueIsOutOfAxesRange = _yIsOutOfAxes(pointView._getYValues(true), yMin, yMax);
                    }
                }
            }
        }

        /// <summary>
        /// Null y entries are skipped. The method returns true at the first value that is strictly
        /// beyond a non-null bound, so a value equal to a bound stays inside.
        /// </summary>
        private bool _yIsOutOfAxes(List<double?> ys, double? yMin, double? yMax)
        {
            foreach (var y in ys)
            {
                if (y == null)
                {
                    continue;
                }
                if (yMax != null && (y > yMax))
                {
                    return true;
                }
                if (yMin != null && (y < yMin))
                {
                    return true;
                }
            }
            return false;
        }

        private void _resetValueIsOutOfAxesRange(ICartesianPointView pointView)
        {
            pointView.valueIsOutOfAxesRange = false;
        }

        public ICartesianGroupData _getCartesianGroupDataModel()
        {
            return _dataModel;
        }

        public ICartesianPlotView _getCartesianPlotView()
        {
            return (ICartesianPlotView)_owner;
        }

        public int _getCartesianSeriesViewCount()
        {
            return _getSeriesViews().Count;
        }

        /// <summary>
        /// The callback is passed on to _TraverseUtility together with the cached series views,
        /// upcast to ICartesianSeriesView.
        /// </summary>
        public void _traverseCartesianSeriesView<TContext>(ITraverseCallbackWithContext<ICartesianSeriesView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<ICartesianSeriesView, TSeriesView, TContext>(callback, _getSeriesViews(), context, false);
        }

        public bool _hasSelectedPointView()
        {
            foreach (var seriesView in _getSeriesViews())
            {
                if (seriesView._hasSelectedPointView())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the cached series views as a read-only list typed as the interface.
        /// </summary>
        public IReadOnlyList<ICartesianSeriesView> _getCartesianSeriesViews()
        {
            return _getSeriesViews().asArray<ICartesianSeriesView>();
        }

        /// <summary>
        /// Maps a data point's x and y values to a position through the axis scale models. It
        /// returns null when either input is null or either scaled value is null or NaN.
        /// </summary>
        public IPoint _getDataPointAxisValue(double? dataPointXValue, double? dataPointYValue)
        {
            double? xValue = null, yValue = null;
            if ((dataPointXValue == null || dataPointYValue == null))
            {
                return null;
            }
            // The swap flag here is read from the plot definition's config option, not from
            // _isSwapedAxes, and the scaled values are exchanged when it is set.
            var swapAxes = _getCartesianPlotView()._getDefinition()._plotConfigOption.swapAxes;
            IAxisView xAxisView = this._xAxisView();
            IAxisView yAxisView = this._yAxisView();
            xValue = xAxisView._scaleModel._value(dataPointXValue);
            yValue = yAxisView._scaleModel._value(dataPointYValue);
            if ((xValue == null || TypeScript.Functions.isNaN(xValue)) || (yValue == null || TypeScript.Functions.isNaN(yValue)))
            {
                return null;
            }
            // Both values have already been checked for null and NaN, so the fallback of 0 is
            // never used here.
            var x = _Utility._toNonNullNumber(xValue, 0);
            var y = _Utility._toNonNullNumber(yValue, 0);
            if (swapAxes)
            {
                var tmp = x;
                x = y;
                y = tmp;
            }
            // In radial mode the scaled x value is treated as a radius and y as an angle in
            // radians, measured from the centre (cx, cy). For example, x = 10 and y = 0 give (cx +
            // 10, cy).
            if (this._getAxisMode() == AxisMode.Radial || this._getAxisMode() == AxisMode.Radial)
            {
                var xPolar = Math.cos(y) * x + this._cx();
                var yPolar = Math.sin(y) * x + this._cy();
                return DrawingFactory.buildPoint(xPolar, yPolar);
            }
            return DrawingFactory.buildPoint(x, y);
        }
    }
}
