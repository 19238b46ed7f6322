/*
 * Connects a cartesian plot's group views to the shared state they read from the plot. The
 * constructor builds the group views from the plot data. Axis attach passes through every group
 * and then through the layout policy, and layout clears and refills _visualViews before drawing
 * and hit testing read it. Axis queries go to the first group view only, so a plot without groups
 * answers null axes and a zero origin. The point layouter, string formatting and layout policy are
 * each created on first use and then kept, and the radial center falls back to the middle of the
 * plot rectangle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base of the cartesian plot views (bar, line, area, scatter, stock, text ...). It builds one group view for
    /// each group of the plot data; the group views attach the axes and lay out the series, and ask the plot for
    /// offsets, paddings, stacking and the radial settings. Written from what the plot views, group views, point
    /// views and layout policies call on it.
    /// </summary>
    public abstract class _BaseCartesianPlotView<TOwnerView, TDefinition, TData, TGroupView> : _BasePlotView<TOwnerView, TDefinition, TData>, ICartesianPlotView, IWithDefinition<TDefinition>, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode, IWithShowSymbol
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, ICartesianPlotDefinition
        where TData : class, ICartesianPlotData
        where TGroupView : class, ICartesianGroupView
    {
        /// <summary>
        /// Holds one entry per group data for which _createCartesianGroupView returned non-null.
        /// List positions therefore shift when a group is skipped.
        /// </summary>
        private readonly List<TGroupView> _groupViews;

        /// <summary>
        /// Null until _setCenter is called; _cx and _cy then use the plot rectangle instead.
        /// </summary>
        private IPoint _center;

        private ICartesianPlotLayoutPolicy _plotLayoutPolicy;

        private IStringFormatting _stringFormattingValue;

        /// <summary>
        /// Emptied at the start of each _layoutContent and refilled while the group views lay out.
        /// _draw and _hitTest read it afterwards.
        /// </summary>
        public List<IModelView> _visualViews { get; private set; }

        private IQueryInterface __pointViewLayouter;
        public IQueryInterface _pointViewLayouter
        {
            get
            {
                // the point layout that the built-in point view layouts (or a plugin) give this plot
                if (__pointViewLayouter == null)
                {
                    // Built once from the built-in point layout builders together with the plot's
                    // plugins, then reused.
                    __pointViewLayouter = _BuildInPointViewLayoutBuilderCollection._defaultBuildInPointViewLayoutBuilders()._viewLayout(this, _definition._plotConfigOption.plugins, _definition._pluginCollection);
                }
                return __pointViewLayouter;
            }
        }

        public _BaseCartesianPlotView(TOwnerView ownerView, TDefinition definition, TData plotData) : base(ownerView, definition, plotData)
        {
            _visualViews = new List<IModelView>();
            _groupViews = new List<TGroupView>();
            var groupsData = plotData._getCartesianGroupsData();
            for (int i = 0; i < groupsData.Count; i++)
            {
                // The index passed is the group data index, even when an earlier group produced no
                // view.
                var groupView = _createCartesianGroupView(groupsData[i], i);
                if (groupView != null)
                {
                    _groupViews.push(groupView);
                }
            }
        }

        /// <summary>
        /// May return null to leave out the group for that data.
        /// </summary>
        protected abstract TGroupView _createCartesianGroupView(ICartesianGroupData data, int index);

        protected abstract ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy();

        #region definition and data

        public ICartesianPlotDefinition _getCartesianPlotDefinition()
        {
            return _definition;
        }

        public ICartesianPlotData _getCartesianPlotDataModel()
        {
            return _data;
        }

        public bool _getSwapAxes()
        {
            return _definition._plotConfigOption.swapAxes;
        }

        public bool _isSwapedAxes()
        {
            return _getSwapAxes();
        }

        public AxisMode _getAxisMode()
        {
            return _definition._getAxisMode();
        }

        public virtual bool _getShowSymbol()
        {
            // Only an explicit true shows symbols.
            return _definition._plotConfigOption.symbols == true;
        }

        public bool showSymbol()
        {
            return _getShowSymbol();
        }

        public virtual ShowNulls _showNulls()
        {
            return _definition._plotConfigOption.showNulls;
        }

        public virtual ShowNulls _showNaNs()
        {
            return _definition._plotConfigOption.showNaNs;
        }

        public IStringFormatting _stringFormatting()
        {
            if (_stringFormattingValue == null)
            {
                // Looked up once from the built-in formatters and plugins, then cached for the
                // lifetime of the view.
                _stringFormattingValue = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(_definition._plotConfigOption.plugins, _definition._pluginCollection);
            }
            return _stringFormattingValue;
        }

        #endregion

        #region group, series and point views

        public List<TGroupView> _getGroupViews()
        {
            return _groupViews;
        }

        public void _traverseCartesianGroupView<TContext>(ITraverseCallbackWithContext<ICartesianGroupView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var groupView in _groupViews)
            {
                // The cancel flag is checked before each group, so a callback that sets _cancel
                // stops the walk. A null context never cancels.
                if (context != null && context._cancel)
                {
                    return;
                }
                callback(groupView, context);
            }
        }

        public int _getSeriesViewCount()
        {
            int count = 0;
            foreach (var groupView in _groupViews)
            {
                // Sums the series views of every group.
                count += groupView._getSeriesViewCount();
            }
            return count;
        }

        /// <summary>
        /// Point views are flattened in group order, then series order.
        /// </summary>
        public List<ICartesianPointView> _getCartesianPointViews()
        {
            var pointViews = new List<ICartesianPointView>();
            foreach (var groupView in _groupViews)
            {
                foreach (var seriesView in groupView._getCartesianSeriesViews())
                {
                    pointViews.AddRange(seriesView._getCartesianPointViews());
                }
            }
            return pointViews;
        }

        public override List<IPointView> _getPointViews()
        {
            var pointViews = new List<IPointView>();
            foreach (var pointView in _getCartesianPointViews())
            {
                pointViews.push(pointView);
            }
            return pointViews;
        }

        public override bool _hasSelection()
        {
            foreach (var groupView in _groupViews)
            {
                if (groupView._hasSelection())
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region axes

        public ICartesianCoordinateSystemView _cartesianCoordinateSystemView()
        {
            return _coordinateSystemView() as ICartesianCoordinateSystemView;
        }

        private TGroupView _firstGroupView()
        {
            // With no groups this returns null, and the four axis getters below then return null
            // through ?.
            return _groupViews.Count > 0 ? _groupViews[0] : null;
        }

        public IAxisView _xAxisView()
        {
            return _firstGroupView()?._xAxisView();
        }

        public IAxisView _yAxisView()
        {
            return _firstGroupView()?._yAxisView();
        }

        public IAxisView _horizontalAxisView()
        {
            return _firstGroupView()?._horizontalAxisView();
        }

        public IAxisView _verticalAxisView()
        {
            return _firstGroupView()?._verticalAxisView();
        }

        protected override void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
            foreach (var groupView in _groupViews)
            {
                // Each group attaches its own axes from the same axis option list.
                groupView._attachCoordinateSystem(axisOptions);
            }
        }

        protected override void _afterAttachCoordinateSystem()
        {
            var layoutPolicy = _getPlotLayoutPolicy();
            if (layoutPolicy != null)
            {
                // The policy runs only after every group has its axes. The percentage pass follows
                // _layout, because it works on the laid-out plot. The base step comes last.
                layoutPolicy._layout(this);
                if (_isPercentage())
                {
                    layoutPolicy._percentagewise(this);
                }
            }
            base._afterAttachCoordinateSystem();
        }

        protected ICartesianPlotLayoutPolicy _getPlotLayoutPolicy()
        {
            if (_plotLayoutPolicy == null)
            {
                // A built-in or plugin policy is preferred over the subclass default. The result
                // is cached, so the lookup runs again only while both sources give null.
                _plotLayoutPolicy = _BuildInCartesianPlotLayoutPolicyBuilderCollection.defaultBuildInCartesianPlotLayoutPolicyBuilders()._findPlotLayoutPolicy(this, _definition._plotConfigOption.plugins, _definition._pluginCollection)
                    ?? _createDefaultPlotLayoutPolicy();
            }
            return _plotLayoutPolicy;
        }

        public virtual void _initAxis()
        {
            foreach (var groupView in _groupViews)
            {
                groupView._initAxis();
            }
        }

        public virtual void _initAxisScale(IRender render)
        {
            var xAxisView = _xAxisView();
            if (xAxisView != null)
            {
                // Expansion is decided per axis before the range padding pass, which then reads
                // the scale of each axis.
                xAxisView._setExpand(_isExpandAxis(xAxisView));
            }
            var yAxisView = _yAxisView();
            if (yAxisView != null)
            {
                yAxisView._setExpand(_isExpandAxis(yAxisView));
            }
            _analysisFitRangePadding();
        }

        protected virtual bool _isExpandAxis(IAxisView axisView)
        {
            // Subclasses can override this to stop a given axis from expanding.
            return true;
        }

        /// <summary>
        /// Gives the axes enough range padding (in pixels) that the symbols at the ends of the range are not cut.
        /// </summary>
        protected virtual void _analysisFitRangePadding()
        {
            // The padding is half of the largest non-NaN symbol size. For example, symbol sizes 8
            // and 12 give 6, and an existing range padding of [10, 2] becomes [10, 6].
            double padding = 0;
            foreach (var pointView in _filterPointViews())
            {
                var size = pointView._getStyleSymbolSize();
                if (!Functions.isNaN(size) && size / 2 > padding)
                {
                    padding = size / 2;
                }
            }
            if (padding <= 0)
            {
                // Without a positive symbol size the existing range padding is left untouched.
                return;
            }
            foreach (var axisView in new IAxisView[] { _xAxisView(), _yAxisView() })
            {
                // Axes that are missing or have no scale are skipped.
                if (axisView == null || !axisView._scaleModel._hasScale())
                {
                    continue;
                }
                var rangePadding = axisView._scaleModel._getRangePadding();
                // A missing start or end entry counts as 0.
                double start = rangePadding != null && rangePadding.Count > 0 ? rangePadding[0] : 0;
                double end = rangePadding != null && rangePadding.Count > 1 ? rangePadding[1] : 0;
                axisView._scaleModel._setRangePadding(new List<double> { Math.max(start, padding), Math.max(end, padding) });
            }
        }

        public bool _reversed()
        {
            var xAxisView = _xAxisView();
            // False when there is no x axis or it has no scale.
            return xAxisView != null && xAxisView._scaleModel._hasScale() && xAxisView._scaleModel._getReversed();
        }

        private bool _yReversed()
        {
            var yAxisView = _yAxisView();
            return yAxisView != null && yAxisView._scaleModel._hasScale() && yAxisView._scaleModel._getReversed();
        }

        /// <summary>
        /// The value the bars grow from: 0 when the y range holds it, else the range end nearest to 0.
        /// </summary>
        public double _getBaseLineValue()
        {
            // For example, a y range of 5..20 gives 5, -30..-10 gives -10, and -5..10 gives 0.
            return _origin(_yAxisView());
        }

        protected double _xOrigin()
        {
            return _origin(_xAxisView());
        }

        /// <summary>
        /// An axis without a scale gives 0. A positive minimum is returned as is, then a negative
        /// maximum, and otherwise 0. A null bound never decides the result.
        /// </summary>
        private static double _origin(IAxisView axisView)
        {
            if (axisView == null || !axisView._scaleModel._hasScale())
            {
                return 0;
            }
            var min = axisView._scaleModel._minimum;
            var max = axisView._scaleModel._maximum;
            if (min != null && min > 0)
            {
                return min.Value;
            }
            if (max != null && max < 0)
            {
                return max.Value;
            }
            return 0;
        }

        /// <summary>
        /// The value is not used here; only x reversal decides the sign.
        /// </summary>
        public virtual double _xAxisDirection(double value)
        {
            return _reversed() ? -1 : 1;
        }

        public double _yAxisDirection(double? value = null)
        {
            // For example, with baseline 0 the value -3 gives -1, which a reversed y axis turns
            // into 1. A null or NaN value counts as positive.
            double direction = _yPositive(value) ? 1 : -1;
            return _yReversed() ? -direction : direction;
        }

        public bool _yPositive(double? value = null)
        {
            if (value == null || Functions.isNaN(value.Value))
            {
                return true;
            }
            // Positive means not below the baseline. With a y range of 5..20 the baseline is 5, so
            // the value 3 counts as negative.
            return value.Value >= _getBaseLineValue();
        }

        #endregion

        #region stacking and paddings

        /// <summary>
        /// Returns true as soon as any series' detail definition uses the given group mode.
        /// </summary>
        private bool _hasDetailGroup(Group group)
        {
            foreach (var groupView in _groupViews)
            {
                foreach (var seriesView in groupView._getCartesianSeriesViews())
                {
                    var detailValue = seriesView._getCartesianSeriesDataModel()._detailValue();
                    var detailDefinition = detailValue?._definition();
                    if (detailDefinition != null && detailDefinition._group == group)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool _isStack()
        {
            return _hasDetailGroup(Group.Stack);
        }

        /// <summary>
        /// Stacked values shown as shares of their total, asked for by the percentage flag of the value axis.
        /// </summary>
        public bool _isPercentage()
        {
            var yAxisView = _yAxisView();
            // Only the first group's y axis option is consulted.
            return yAxisView != null && yAxisView._getDefinition()._option.percentage == true;
        }

        /// <summary>
        /// The smallest distance between two neighbouring x values, or null when there are fewer than two.
        /// </summary>
        public double? _minDistanceInDimensionValues()
        {
            // Collects the distinct, non-null, non-NaN x values of every group. indexOf makes the
            // duplicate check linear for each value.
            var values = new List<double>();
            foreach (var groupData in _data._getCartesianGroupsData())
            {
                var dimension = groupData._x();
                if (dimension == null)
                {
                    continue;
                }
                foreach (var dimensionValue in dimension._dimensionValues())
                {
                    var value = dimensionValue._value();
                    if (value != null && !Functions.isNaN(value.Value) && values.indexOf(value.Value) < 0)
                    {
                        values.push(value.Value);
                    }
                }
            }
            if (values.Count < 2)
            {
                return null;
            }
            // After an ascending sort, neighbours give the candidate distances. For example, 1, 4
            // and 6 give distances 3 and 2, so the result is 2.
            values.Sort();
            double? minDistance = null;
            for (int i = 1; i < values.Count; i++)
            {
                var distance = values[i] - values[i - 1];
                if (distance > 0 && (minDistance == null || distance < minDistance))
                {
                    minDistance = distance;
                }
            }
            return minDistance;
        }

        protected double _getXPaddingByMinDistance()
        {
            var minDistance = _minDistanceInDimensionValues();
            // Half of the smallest gap, or 0.5 when fewer than two x values exist. For example, a
            // gap of 2 gives a padding of 1.
            return minDistance != null ? minDistance.Value / 2 : 0.5;
        }

        protected virtual double _xPadding()
        {
            // The base pads nothing. Subclasses override this, and the same value serves both the
            // minimum and maximum padding.
            return 0;
        }

        public double _xMinPadding()
        {
            return _xPadding();
        }

        public double _xMaxPadding()
        {
            return _xPadding();
        }

        public double? _getXOffset()
        {
            var offset = _definition._plotConfigOption.offset;
            // The first offset entry is the x offset. It is null when the option, the entry or its
            // slot is missing.
            return offset != null && offset.Count > 0 && offset[0] != null ? offset[0].value : (double?)null;
        }

        public double? _getYOffset()
        {
            var offset = _definition._plotConfigOption.offset;
            // The second offset entry is the y offset, with the same null rules as the x offset.
            return offset != null && offset.Count > 1 && offset[1] != null ? offset[1].value : (double?)null;
        }

        #endregion

        #region radial settings

        public double _innerRadius()
        {
            // An unset inner radius is read as 0.
            return _definition._plotConfigOption.innerRadius ?? 0;
        }

        public double _sweep()
        {
            return _definition._plotConfigOption.sweep;
        }

        public double _startAngle()
        {
            return _definition._plotConfigOption.startAngle;
        }

        public IPoint _getCenter()
        {
            return _center;
        }

        public void _setCenter(IPoint value)
        {
            _center = value;
        }

        public double _cx()
        {
            if (_center != null)
            {
                return _center.x;
            }
            var rectangle = _rectangle();
            // For example, a plot rectangle with left 10 and width 200 gives an x center of 110.
            return rectangle.left + rectangle.width / 2;
        }

        public double _cy()
        {
            if (_center != null)
            {
                return _center.y;
            }
            var rectangle = _rectangle();
            return rectangle.top + rectangle.height / 2;
        }

        #endregion

        #region layout and drawing

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            // The list is cleared after the base layout and before the group views run, so views
            // left from an earlier layout are not kept beside the new ones.
            _visualViews.setLength(0);
            _layoutGroupViews(render, rectangle, context);
        }

        protected virtual void _layoutGroupViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            foreach (var groupView in _groupViews)
            {
                groupView._layout(render, rectangle, context);
            }
        }

        public List<_RectangleShape> _getLayoutShapes()
        {
            var shapes = new List<_RectangleShape>();
            foreach (var pointView in _getCartesianPointViews())
            {
                // Hidden and filtered point views produce no shape.
                if (!pointView._isVisible() || pointView._isFiltered())
                {
                    continue;
                }
                var rectangle = pointView._getOutlineRectangle();
                if (rectangle != null)
                {
                    // The shape is placed by the outline's center together with its width and
                    // height.
                    shapes.push(new _RectangleShape(rectangle.left + rectangle.width / 2, rectangle.top + rectangle.height / 2, rectangle.width, rectangle.height, 0));
                }
            }
            return shapes;
        }

        public IRegion _getClippingRegion()
        {
            var rectangle = _rectangle();
            // Clips to the plot rectangle as last laid out.
            return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, rectangle.top, rectangle.width, rectangle.height);
        }

        public IRectangle _getOutlineRectangle()
        {
            return _getModifiedOutlineRectangle(_rectangle());
        }

        /// <summary>
        /// Widens the outline by the outlines of the visible point views that cross it.
        /// </summary>
        protected virtual IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
        {
            // Only visible point outlines that touch the plot rectangle widen the result, and
            // their union with the outline is taken. Hidden points and points wholly outside the
            // plot do not count.
            var plotRectangle = _rectangle();
            var result = outlineRect;
            foreach (var pointView in _getCartesianPointViews())
            {
                if (!pointView._isVisible())
                {
                    continue;
                }
                var pointOutline = pointView._getOutlineRectangle();
                if (pointOutline != null && _intersects(pointOutline, plotRectangle))
                {
                    result = _RectangleUtility._unionOfRectangles(result, pointOutline);
                }
            }
            return result;
        }

        private static bool _intersects(IRectangle a, IRectangle b)
        {
            // Edges are compared inclusively, so rectangles that only touch still count as
            // intersecting.
            return a.left <= b.left + b.width && b.left <= a.left + a.width && a.top <= b.top + b.height && b.top <= a.top + a.height;
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            // A copy is sorted so that _visualViews keeps layout order, which _hitTest walks.
            var views = _visualViews.slice();
            var comparer = _definition._visualViewOrderComparer;
            if (comparer != null)
            {
                views.sort((a, b) => comparer._compare(a, b));
            }
            foreach (var view in views)
            {
                view._render(render, context);
            }
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // A different z-level returns null without testing any child view.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            // Views are tested from last to first, so the view added last during layout is hit
            // first. The base is asked only when none of them hits.
            for (int i = _visualViews.Count - 1; i >= 0; i--)
            {
                var result = _visualViews[i]._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Asking for "_BaseCartesianPlotView" returns this view; any other name is passed to
            // the base.
            if (name == "_BaseCartesianPlotView")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        #endregion
    }
}
