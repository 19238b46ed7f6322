/*
 * Lays out, draws, animates and hit-tests one bar of an XY cartesian bar plot whose extent comes
 * from both its x and y domain ranges. _layoutContent maps the domain minimum and maximum through
 * each axis scale model, applies optional offsets and stores the result in _barRectangle. That
 * rectangle then drives drawing, bounds, adorners, hit testing, ripples and the polyline cache.
 * Animation methods rewrite _barRectangle from view caches, while styles merge quadrangle options
 * from data point, selection and hover state. Layout has to run before any of this gives a useful
 * shape, because _barRectangle starts empty.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    [Optionize]
    public partial interface IBarXyCartesianPointModel : ICartesianPointModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption
    {
    }

    /// <summary>
    /// Bar point view that keeps its own rectangle and offset state and implements the graphics
    /// shape, animation and ripple members on top of the base bar point view.
    /// </summary>
    public class _BarXyCartesianPointView<TDefinition, TOwnerView, TData> : _BaseBarCartesianPointView<TDefinition, TOwnerView, TData>, IBarXyCartesianPointView
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        /// <summary>
        /// Null when the object passed to the constructor does not implement
        /// IBarRectangleDataPointViewLayout, because of the "as" cast. It is read only in
        /// _layoutContent, for bars whose y domain collapses to one value.
        /// </summary>
        private readonly IBarRectangleDataPointViewLayout _pointViewLayout;
        /// <summary>
        /// Per-point offsets set by rule actions. Null means _xOffsetFromOption and
        /// _yOffsetFromOption fall back to the group's offsets.
        /// </summary>
        private double? _xOffset;
        private double? _yOffset;
        /// <summary>
        /// Starts empty and is replaced by _layoutContent. The growth and scale animations edit its
        /// fields in place, so every reader sees those changes.
        /// </summary>
        private IRectangle _barRectangle = _DrawingUtility._buildEmptyRectangle();

        public _BarXyCartesianPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout) :
            base(ownerView, data, index)
        {
            this._pointViewLayout = pointViewLayout as IBarRectangleDataPointViewLayout;
        }

        /// <summary>
        /// Handles the xOffset and yOffset rule properties and passes any other property to the
        /// base class. String values go through the string-to-number parser, other non-null values
        /// are converted directly, and null clears the offset so the group default applies again.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == "xOffset")
            {
                if (_Utility._anyObjectIsString(value))
                {
                    this.xOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                }
                else
                {
                    this.xOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                }
            }
            else if (property == "yOffset")
            {
                if (_Utility._anyObjectIsString(value))
                {
                    this.yOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                }
                else
                {
                    this.yOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                }
            }
            else
            {
                base._setRuleActionValue(property, value);
            }
        }

        /// <summary>
        /// Multiplied by the bar's x extent in _xOffsetFromOption. For example, 0.5 on a
        /// 20-pixel-wide bar shifts it by 10 pixels.
        /// </summary>
        public double? xOffset
        {
            get { return _xOffset; }
            set { _xOffset = value; }
        }

        /// <summary>
        /// Unlike xOffset, this value is used as a pixel distance without scaling.
        /// </summary>
        public double? yOffset
        {
            get { return _yOffset; }
            set { _yOffset = value; }
        }

        /// <summary>
        /// The view is its own graphics shape, so _draw reaches _drawShape through this method.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        /// <summary>
        /// Returns the live rectangle rather than a copy. The bounds, outline and adorner methods
        /// clone it before handing it out.
        /// </summary>
        public IRectangle _getBarRectangle()
        {
            return _barRectangle;
        }

        public IBorderRadiusOption _getBorderRadius()
        {
            return this._getBorderRadiusOption();
        }

        /// <summary>
        /// The external data point style is applied after the calculated style, so it is the last
        /// one written into the returned object.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var style = this._calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }

        /// <summary>
        /// Returns null when no source supplies a quadrangle style. Otherwise it builds an empty
        /// style and applies the merged quadrangle option to it.
        /// </summary>
        public IStyle _getQuadrangleStyle(IRenderContext context)
        {
            var quadrangleStyle = this._calculateQuadrangleStyle(context);
            if (quadrangleStyle != null)
            {
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, quadrangleStyle);
                return style;
            }
            return null;
        }

        /// <summary>
        /// Each border getter recomputes the merged quadrangle style on every call. It returns null
        /// when there is no merged style or that side's border option is absent.
        /// </summary>
        public IStyle _getTopBorderStyle(IRenderContext context)
        {
            IQuadrangleStyleOption quadrangleStyle = this._calculateQuadrangleStyle(context);
            if (quadrangleStyle != null && quadrangleStyle.topBorder != null)
            {
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, quadrangleStyle.topBorder);
                return style;
            }
            return null;
        }

        public IStyle _getBottomBorderStyle(IRenderContext context)
        {
            IQuadrangleStyleOption quadrangleStyle = this._calculateQuadrangleStyle(context);
            if (quadrangleStyle is object && quadrangleStyle.bottomBorder is object)
            {
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, quadrangleStyle.bottomBorder);
                return style;
            }
            return null;
        }

        public IStyle _getLeftBorderStyle(IRenderContext context)
        {
            IQuadrangleStyleOption quadrangleStyle = this._calculateQuadrangleStyle(context);
            if (quadrangleStyle is object && quadrangleStyle.leftBorder is object)
            {
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, quadrangleStyle.leftBorder);
                return style;
            }
            return null;
        }

        public IStyle _getRightBorderStyle(IRenderContext context)
        {
            IQuadrangleStyleOption quadrangleStyle = this._calculateQuadrangleStyle(context);
            if (quadrangleStyle is object && quadrangleStyle.rightBorder is object)
            {
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, quadrangleStyle.rightBorder);
                return style;
            }
            return null;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        /// <summary>
        /// Draws nothing unless the plot view is an IBarCartesianPlotView. The transform is saved
        /// first so the style reset, the style application and the renderer's drawing are undone by
        /// restoreTransform.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            if (this._getPlotView() is IBarCartesianPlotView plotView) {
                var viewRender = plotView._getBarPointViewRender();

                render.beginTransform();
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, this._getStyle(context));
                viewRender._render(this, render, context);
                render.restoreTransform();
            }
        }

        /// <summary>
        /// Each call wraps this view in a new cache object.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _BarXyCartesianPointAnimationViewCache(this);
        }

        /// <summary>
        /// Runs in two modes. When only the target cache exists, the bar grows: its value extent
        /// becomes scale times the target's, and one edge is held fixed. With swapped axes and
        /// reversed == positive, left moves so the right edge stays put. For example, left 100,
        /// width 50 and scale 0.2 give left 140 and width 10, so the right edge stays at 150. When
        /// both caches exist, the bar is interpolated between them.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from is null && !(to is null)) {
                if (to is IBarXyCartesianPointAnimationViewCache barXyViewCache) {
                    var swapAxes = this._getSwapAxes();
                    var reversed = this._reversed();
                    var positive = this._isPositive();

                    // With swapped axes the value range lies along x, because layout passes the
                    // y-domain extent as the width.
                    if (swapAxes) {
                        if (reversed == positive) {
                            this._barRectangle.left = barXyViewCache._getRectangle().left + (1 - scale) * barXyViewCache._getRectangle().width;
                        }
                        this._barRectangle.width= barXyViewCache._getRectangle().width * scale;
                    } else {
                        if (reversed != positive) {
                            this._barRectangle.top = barXyViewCache._getRectangle().top + (1 - scale) * barXyViewCache._getRectangle().height;
                        }
                        this._barRectangle.height = barXyViewCache._getRectangle().height * scale;
                    }

                    this._afterShapeChanged();
                }
            }

            // These guards also end the growth case above, which has no source cache to
            // interpolate from.
            if (to is null) return;
            if (from is null) return;
            if (!(from is IBarXyCartesianPointAnimationViewCache)) return;
            if (!(to is IBarXyCartesianPointAnimationViewCache)) return;

            var from_ = from as IBarXyCartesianPointAnimationViewCache;
            var to_ = to as IBarXyCartesianPointAnimationViewCache;
            // Replaces the rectangle object with the interpolated result instead of editing the
            // current one in place.
            this._barRectangle = InterpolationHelper.InterpolateRectangle(from_._getRectangle(), to_._getRectangle(), scale);
            this._afterShapeChanged();
        }

        /// <summary>
        /// Scales the value extent around its own center, so the center stays where it was. For
        /// example, height 40, top 100 and percentage 1.5 give height 60 and top 90, and the center
        /// stays at 120.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is IBarXyCartesianPointAnimationViewCache cache) {
                if (this._getSwapAxes()) {
                    _barRectangle.width = cache._getRectangle().width * percentage;
                    _barRectangle.left = cache._getRectangle().left - (percentage - 1) * cache._getRectangle().width / 2;
                }
                else {
                    _barRectangle.height = cache._getRectangle().height * percentage;
                    _barRectangle.top = cache._getRectangle().top - (percentage - 1) * cache._getRectangle().height / 2;
                }

                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Adds pixel to the value extent and moves the start back by half of it. For example,
        /// height 40, top 100 and pixel 10 give height 50 and top 95, with the center still at 120.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is IBarXyCartesianPointAnimationViewCache cache) {
                if (this._getSwapAxes()) {
                    _barRectangle.width = cache._getRectangle().width + pixel;
                    _barRectangle.left = cache._getRectangle().left - pixel / 2;
                }
                else {
                    _barRectangle.height = cache._getRectangle().height + pixel;
                    _barRectangle.top = cache._getRectangle().top - pixel / 2;
                }

                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// The ripple distance is the other dimension times (percentage - 1): width when axes are
        /// not swapped, height when they are. For example, width 20 and percentage 1.5 give a
        /// distance of 10.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage)
        {
            if (!this._getSwapAxes()) {
                return this._getRipplePath(_getBarRectangle().width * (percentage - 1));
            }
            else {
                return this._getRipplePath(_getBarRectangle().height * (percentage - 1));
            }
        }

        public IPath _getRipplePathByPixel(double pixel)
        {
            return this._getRipplePath(pixel);
        }

        /// <summary>
        /// Builds a ring between the bar and an enlarged rectangle. A point that is not on the
        /// baseline grows by distance/2 on every side, so (10,10,20,40) with distance 4 becomes
        /// (8,8,24,44). A baseline point grows only at one end along its value direction, and
        /// reverse versus positive decides which end moves.
        /// </summary>
        private IPath _getRipplePath(double distance)
        {
            var rectangle = this._getBarRectangle();
            var swapAxes = this._getSwapAxes();
            var reverse = this._reversed();
            var positive = this._isPositive();

            IRectangle newbarRectangle;
            if (this._isBaseLinePoint()) {
                if (!swapAxes) {
                    if (reverse != positive) {
                        newbarRectangle = DrawingFactory.buildRectangle(rectangle.left - distance / 2, rectangle.top - distance / 2, rectangle.width + distance, rectangle.height + distance / 2);
                    } else {
                        newbarRectangle = DrawingFactory.buildRectangle(rectangle.left - distance / 2, rectangle.top, rectangle.width + distance, rectangle.height + distance / 2);
                    }
                } else {
                    if (reverse != positive) {
                        newbarRectangle = DrawingFactory.buildRectangle(rectangle.left, rectangle.top - distance / 2, rectangle.width + distance / 2, rectangle.height + distance);
                    }
                    else {
                        newbarRectangle = DrawingFactory.buildRectangle(rectangle.left - distance / 2, rectangle.top - distance / 2, rectangle.width + distance / 2, rectangle.height + distance);
                    }
                }
            } else {
                newbarRectangle = DrawingFactory.buildRectangle(rectangle.left - distance / 2, rectangle.top - distance / 2, rectangle.width + distance, rectangle.height + distance);
            }

            if (newbarRectangle is null) {
                return null;
            } else {
                // The ring uses the original and the enlarged rectangle with the bar's border
                // radius, so it follows rounded corners.
                return _AnimationPathUtility._buildRectangleRingWithBorderRadius(rectangle, newbarRectangle, this._getBorderRadius());
            }
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// The polyline is built only while _xs is null. After that, the cached list is returned.
        /// </summary>
        public override List<double> _getXs()
        {
            if (this._xs is null) {
                this._buildPolylinePoints();
            }
            return this._xs;
        }

        public override List<double> _getYs()
        {
            if (this._ys is null) {
                this._buildPolylinePoints();
            }
            return this._ys;
        }

        /// <summary>
        /// Collects up to five quadrangle style sources. Selected and unselected styles are
        /// considered only when the plot area has a selection, and they exclude each other. The
        /// API-selected style comes from the render context and only for selected points. Hover
        /// applies regardless of selection. When all five are null it returns null; otherwise it
        /// merges them into a fresh option in order: data point, selected, API-selected,
        /// unselected, hover.
        /// </summary>
        private IQuadrangleStyleOption _calculateQuadrangleStyle(IRenderContext context)
        {
            IQuadrangleStyleOption actualQuadrangleStyle = this._getDataPointStyleOption() is IDataPointStyleOption s ? s.quadrangleStyle : null;
            IQuadrangleStyleOption selectedQuadrangleStyle = null;
            IQuadrangleStyleOption apiSelectedQuadrangleStyle = null;
            IQuadrangleStyleOption unselectedQuadrangleStyle = null;
            IQuadrangleStyleOption hoverQuadrangleStyle = null;

            if (this._hasSelectionInPlotArea()) {
                if (this._isSelected()) {
                    var selectedStyle = this._getSelectedStyleOption();
                    selectedQuadrangleStyle = selectedStyle is object ? selectedStyle.quadrangleStyle : null;

                    var selectedStyleOption = context.apiSelectedStyle;
                    if (selectedStyleOption is object)
                    {
                        if(selectedStyleOption.quadrangleStyle is object)
                        {
                            apiSelectedQuadrangleStyle = selectedStyleOption.quadrangleStyle;
                        }
                    }
                }
                else {
                    var unselectedStyle = this._getUnselectedStyleOption();
                    unselectedQuadrangleStyle = unselectedStyle is object ? unselectedStyle.quadrangleStyle : null;
                }
            }
            if (this._isHover()) {
                var hoverStyle = this._getPlotDefinition()._plotConfigOption.hoverStyle;
                if (hoverStyle is object && hoverStyle.quadrangleStyle is object) {
                    hoverQuadrangleStyle = hoverStyle.quadrangleStyle;
                }
            }
            if (actualQuadrangleStyle == null && selectedQuadrangleStyle == null && apiSelectedQuadrangleStyle == null && unselectedQuadrangleStyle == null && hoverQuadrangleStyle == null) {
                return null;
            }
            var quadrangleStyle = new _QuadrangleStyleOption(null);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, actualQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, selectedQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, apiSelectedQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, unselectedQuadrangleStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, hoverQuadrangleStyle);
            return quadrangleStyle;
        }

        /// <summary>
        /// Uses the border-radius point builder when a rounded rectangle path can be built for the
        /// current radius, and plain rectangle points otherwise. Both are given the same count of
        /// 12.
        /// </summary>
        private void _buildPolylinePoints()
        {
            IBorderRadiusOption radius = this._getBorderRadius();
            IPolyline polyline;
            if (_PathUtility._buildRectangleWithBorderRadius(_getBarRectangle().left, _getBarRectangle().top, _getBarRectangle().width, _getBarRectangle().height, radius) != null) {
                polyline = _BorderRadiusExtension._createPtsFromBorderRadiusRect(_getBarRectangle().left, _getBarRectangle().top, _getBarRectangle().width, _getBarRectangle().height, radius, 12);
            } else {
                polyline = _GraphicsUtility.createPtsFromRect(_getBarRectangle(), 12);
            }
            this._setXs(polyline._xs);
            this._setYs(polyline._ys);
        }

        /// <summary>
        /// Calls the base layout first, then maps the x and y domain bounds to pixels. If any of
        /// the four mapped values is missing or NaN, the bar is hidden. The x extent is clamped to
        /// at least 1 pixel, while the y extent is not clamped. For example, x values mapping to
        /// 120 and 100 and y values mapping to 300 and 200 give (100,200,20,100), and
        /// (200,100,100,20) when the axes are swapped.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            var xDomain = this._getXDomainValues();
            var group = this._getCartesianGroupView();

            var xAxis = group._xAxisView();
            var yAxis = group._yAxisView();
            var value1 = xAxis._scaleModel._value(xDomain._min);
            var value2 = xAxis._scaleModel._value(xDomain._max);

            var array = _getYDomainValues();
            var value3 = yAxis._scaleModel._value(array._min);
            var value4 = yAxis._scaleModel._value(array._max);

            if (value1.HasValue && value2.HasValue && value3.HasValue && value4.HasValue
                && !double.IsNaN(value1.Value) && !double.IsNaN(value2.Value) && !double.IsNaN(value3.Value) && !double.IsNaN(value4.Value))
            {
                // XPos is set to the raw domain midpoint only when both x bounds exist. For
                // example, min 2 and max 6 give 4.
                if (xDomain._min.HasValue && xDomain._max.HasValue)
                {
                    var min = _Utility._toNonNullNumber(xDomain._min, 0);
                    var max = _Utility._toNonNullNumber(xDomain._max, 0);
                    this._setXPos(min + (max - min) / 2);
                }
                var num = GrapeCity.DataVisualization.TypeScript.Math.min(value1, value2);
                var num2 = GrapeCity.DataVisualization.TypeScript.Math.max(value1, value2);
                var num3 = GrapeCity.DataVisualization.TypeScript.Math.min(value3, value4);
                var num4 = GrapeCity.DataVisualization.TypeScript.Math.max(value3, value4);
                var num5 = num2 - num;
                if (num5 < 1)
                {
                    num5 = 1;
                }

                var num6 = num4 - num3;

                IRectangle barRect;
                if (this._getSwapAxes()) {
                    barRect = DrawingFactory.buildRectangle(num3, num, num6, num5);
                }
                else {
                    barRect = DrawingFactory.buildRectangle(num, num3, num5, num6);
                }

                // A single y value whose pixel extent is below 1 is handed to the layout helper,
                // which returns the rectangle to use instead.
                if (array._max == array._min && array._min.HasValue && num6 < 1) {
                    barRect = this._pointViewLayout.layout(barRect, this._getSwapAxes());
                }

                // When axes are swapped, the offsets trade directions: the scaled x offset moves
                // along y and the y offset moves along x.
                var num7 = this._xOffsetFromOption(group, num5);
                var num8 = this._yOffsetFromOption(group);
                barRect.offset(this._getSwapAxes() ? num8 : num7, this._getSwapAxes() ? num7 : num8);

                // Registers the view with the plot view, then stores a clone of the local
                // rectangle as the bar rectangle.
                group._getCartesianPlotView()._visualViews.push(this);
                this._barRectangle = barRect.clone();
                this._visible = true;
            }
            else
            {
                // A hidden bar keeps whatever rectangle it had before. _afterShapeChanged still
                // runs on both paths.
                this._visible = false;
            }
            this._afterShapeChanged();
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _BarPointViewRectangleAttachmentAgent(this));
        }

        /// <summary>
        /// Returns null when the point has no data label content.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var content = this._dataLabel();
            if (content is { })
            {
                return new _BarXyCartesianPointDataLabelView<_BarXyCartesianPointView<TDefinition, TOwnerView, TData>, IPlotConfigTextOption>(this, content, option);
            }
            return null;
        }

        /// <summary>
        /// This and the bounding and outline rectangles return clones, so callers cannot change the
        /// bar through them.
        /// </summary>
        protected override IRectangle _pointsRect()
        {
            return this._getBarRectangle().clone();
        }

        public override IRectangle _getBoundingRectangle()
        {
            return this._getBarRectangle().clone();
        }

        public override IRectangle _getOutlineRectangle()
        {
            return this._getBarRectangle().clone();
        }

        /// <summary>
        /// Shape centered on the bar with the bar's own width and height.
        /// </summary>
        public override IShape _shape()
        {
            return new _RectangleShape(this._getBarRectangle().center.x, this._getBarRectangle().center.y, this._getBarRectangle().width, this._getBarRectangle().height, 0);
        }

        /// <summary>
        /// A zero or negative width or height is replaced by 2 on the copy so the corner points
        /// stay apart. Points are added in the order top-left, bottom-right, top-right,
        /// bottom-left.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            List<IPoint> locations = new List<IPoint>();
            var rect = this._getBarRectangle().clone();
            if (rect.width <= 0) {
                rect.width = 2;
            }
            if (rect.height <= 0) {
                rect.height = 2;
            }
            locations.push(DrawingFactory.buildPoint(rect.left, rect.top));
            locations.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
            locations.push(DrawingFactory.buildPoint(rect.right, rect.top));
            locations.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
            return locations;
        }

        /// <summary>
        /// The extra check runs only when valueIsOutOfAxesRange is set. The bar is hidden if it
        /// misses the y axis plot rect, or the x axis one when y is not a line axis, or else the
        /// plot view's rectangle. If it overlaps, the base visibility decides.
        /// </summary>
        public override bool _isVisible()
        {
            if (valueIsOutOfAxesRange)
            {
                var rect = this._getBarRectangle();
                IRectangle rangeRect = null;
                var cartesianGroup = this._getCartesianGroupView();
                var xAxisView = cartesianGroup._xAxisView();
                var yAxisView = cartesianGroup._yAxisView();

                if (yAxisView is { } && yAxisView is ILineAxisView view)
                    rangeRect = view._plotRect();
                else if (xAxisView is { } && xAxisView is ILineAxisView xView)
                    rangeRect = xView._plotRect();
                else
                    rangeRect = this._getCartesianPlotView()._rectangle();

                if (!rect.intersectsWith(rangeRect))
                    return false;
                else
                    return base._isVisible();
            }
            return base._isVisible();
        }

        /// <summary>
        /// The point's own xOffset takes precedence over the group's. Null or NaN becomes 0, and
        /// the result is a fraction of the width. For example, 0.25 on a width of 40 gives 10.
        /// </summary>
        private double _xOffsetFromOption(ICartesianGroupView group, double width)
        {
            var offset = this.xOffset ?? group._getXOffset();
            if (offset == null || double.IsNaN((double)offset))
            {
                offset = 0;
            }
            return (double)offset * width;
        }

        /// <summary>
        /// Same precedence and null or NaN handling as the x offset, but the value is returned as
        /// pixels.
        /// </summary>
        private double _yOffsetFromOption(ICartesianGroupView group)
        {
            var offset = this.yOffset ?? group._getYOffset();
            if (offset == null || double.IsNaN((double)offset))
            {
                offset = 0;
            }
            return (double)offset;
        }

        /// <summary>
        /// Hit testing uses only the bar rectangle and ignores rounded corners.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            return this._getBarRectangle().contains(point);
        }
    }
}
