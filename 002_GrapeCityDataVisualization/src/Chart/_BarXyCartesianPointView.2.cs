/*
 * Represents one bar of an XY cartesian bar plot as a pixel rectangle held in _barRectangle.
 * Layout maps the point's x and y domain values through the axis scale models, applies offsets and
 * stores that rectangle; the bounds, shape, adorner, hit-test and visibility queries then read it.
 * Drawing goes from _draw to _drawShape, which applies the style from _getStyle and hands the view
 * to the plot's bar point renderer. The animation methods rewrite _barRectangle from cached
 * rectangles and then call _afterShapeChanged. Quadrangle and border styles are merged from data
 * point, selection, API and hover options.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarXyCartesianPointView<TDefinition, TOwnerView, TData> : _BaseBarCartesianPointView<TDefinition, TOwnerView, TData>, IBarXyCartesianPointView, IBarCartesianPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, Options.IWithDataPointStyleOption, Options.IWithSelectedStyleOption, IWithContains, Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IWithSwapAxes, IWithAxisMode, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IBarGraphicsShape, IGraphicsShape1, IWithStyle, IWithClipping, IXyCartesianPointModel, ICartesianPointModel, IPointModel
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        /// <summary>
        /// Received as IQueryInterface and cast with as, so it is null when the passed object does
        /// not implement IBarRectangleDataPointViewLayout; it is read only in _layoutContent, for
        /// bars whose value range is flat.
        /// </summary>
        private readonly IBarRectangleDataPointViewLayout _pointViewLayout;
        /// <summary>
        /// Starts as an empty rectangle so geometry queries made before the first layout have a
        /// rectangle to read. _layoutContent and the update animation replace it with a new object,
        /// while the entrance and scale animations change its fields in place.
        /// </summary>
        private IRectangle _barRectangle = _DrawingUtility._buildEmptyRectangle();

        public _BarXyCartesianPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout) : base(ownerView, data, index)
        {
            _pointViewLayout = pointViewLayout as IBarRectangleDataPointViewLayout;
        }

        /// <summary>
        /// Rule actions can override the two offsets. A string is parsed into a number, any other
        /// non-null value is converted, and null clears the override, so _xOffset and _yOffset fall
        /// back to the group's offsets. Any other property goes to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            if ("xOffset" == property)
            {
                xOffset = _Utility._anyObjectIsString(value) ? _Utility._parseStringToNumber(_Utility._anyObjectToString(value)) : value != null ? (double?)_Utility._anyObjectToNumber(value) : null;
            }
            else if ("yOffset" == property)
            {
                yOffset = _Utility._anyObjectIsString(value) ? _Utility._parseStringToNumber(_Utility._anyObjectToString(value)) : value != null ? (double?)_Utility._anyObjectToNumber(value) : null;
            }
            else
                base._setRuleActionValue(property, value);
        }

        /// <summary>
        /// Fraction of the bar's category-direction width. For example, 0.5 on a bar 20 pixels wide
        /// shifts it by 10 pixels; null means the group's _getXOffset is used.
        /// </summary>
        public double? xOffset { get; set; }
        /// <summary>
        /// Used as a pixel amount without scaling by the bar size; null means the group's
        /// _getYOffset is used.
        /// </summary>
        public double? yOffset { get; set; }

        /// <summary>
        /// The view is its own graphics shape, so _draw reaches _drawShape through this.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        #region event to method

        public IRectangle _getBarRectangle()
        {
            return _barRectangle;
        }

        public IBorderRadiusOption _getBorderRadius()
        {
            return this._getBorderRadiusOption();
        }

        public IStyle _getStyle(IRenderContext context)
        {
            // The external data point style is applied after the calculated style, to the same
            // object that is returned.
            var style = this._calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }

        /// <summary>
        /// Returns null when no source supplies a quadrangle option; otherwise it builds a fresh
        /// empty style and applies the merged option to it.
        /// </summary>
        public IStyle _getQuadrangleStyle(IRenderContext context)
        {
            var option = this._getQuadrangleStyleOption(context);
            if (option != null)
            {
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null,null);
                _OptionUtility._applyStyleOption(style, option);
                return style;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as _getQuadrangleStyle, but only the merged option's topBorder part is
        /// applied; null when either the option or that part is missing.
        /// </summary>
        public IStyle _getTopBorderStyle(IRenderContext context)
        {
            var option = this._getQuadrangleStyleOption(context);
            if (option != null && option.topBorder != null)
            {
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, option.topBorder);
                return style;
            }
            return null;
        }

        /// <summary>
        /// Bottom-border counterpart of _getTopBorderStyle.
        /// </summary>
        public IStyle _getBottomBorderStyle(IRenderContext context)
        {
            var option = this._getQuadrangleStyleOption(context);
            if (option != null && option.bottomBorder != null)
            {
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, option.bottomBorder);
                return style;
            }
            return null;
        }

        /// <summary>
        /// Left-border counterpart of _getTopBorderStyle.
        /// </summary>
        public IStyle _getLeftBorderStyle(IRenderContext context)
        {
            var option = this._getQuadrangleStyleOption(context);
            if (option != null && option.leftBorder != null)
            {
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyStyleOption(style, option.leftBorder);
                return style;
            }
            return null;
        }

        /// <summary>
        /// Right-border counterpart of _getTopBorderStyle.
        /// </summary>
        public IStyle _getRightBorderStyle(IRenderContext context)
        {
            var option = this._getQuadrangleStyleOption(context);
            if (option != null && option.rightBorder != null)
            {
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null,null);
                _OptionUtility._applyStyleOption(style, option.rightBorder);
                return style;
            }
            return null;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            IPlotView plotView = this._getPlotView();
            // Nothing is drawn unless the plot view is a bar cartesian plot view, because only
            // that supplies the bar point renderer.
            if (plotView is IBarCartesianPlotView)
            {
                IViewRender viewRender = ((IBarCartesianPlotView)plotView)._getBarPointViewRender();
                // The transform is opened before and restored after rendering, and the render
                // style is cleared before this bar's style is applied, so settings from earlier
                // shapes do not carry into this one.
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, _getStyle(context));
                viewRender._render(this, render, context);
                render.restoreTransform();
            }
        }

        public IAnimationViewCache _getCache()
        {
            // Each call creates a new cache around this view; such caches are the from and to
            // arguments of the animation methods below.
            return new _BarXyCartesianPointAnimationViewCache(this);
        }

        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            // With no from cache this is an entrance animation that grows the bar along its value
            // direction. For example, unswapped with a target top of 100, height 50 and scale 0.2:
            // if reversed differs from positive, the height becomes 10 and the top 140, so the
            // bottom edge stays at 150. Otherwise only the height changes and the current top is
            // kept.
            if (from == null && to != null)
            {
                if (!(to is IBarXyCartesianPointAnimationViewCache))
                    return;
                var toShap = (IBarXyCartesianPointAnimationViewCache)to;
                bool _swapAxes = _getSwapAxes();
                bool _reverse = _reversed();
                bool _positive = _isPositive();
                if (_swapAxes)
                {
                    // With swapped axes the same growth runs horizontally; when reversed equals
                    // positive, left moves so the right edge stays at the target's left plus
                    // width.
                    if (_reverse == _positive)
                        _barRectangle.left = toShap._getRectangle().left + (1 - scale) * toShap._getRectangle().width;
                    _barRectangle.width = toShap._getRectangle().width * scale;
                }
                else
                {
                    if (_reverse != _positive)
                        _barRectangle.top = toShap._getRectangle().top + (1 - scale) * toShap._getRectangle().height;
                    _barRectangle.height = toShap._getRectangle().height * scale;
                }
                _afterShapeChanged();
            }
            else if (from != null && to != null)
            {
                // With both caches present the bar is interpolated from one rectangle to the
                // other; a missing to cache, or a cache of another type, leaves the bar unchanged.
                if (!(from is IBarXyCartesianPointAnimationViewCache) || !(to is IBarXyCartesianPointAnimationViewCache))
                    return;
                var fromShape = (IBarXyCartesianPointAnimationViewCache)from;
                var toShape = (IBarXyCartesianPointAnimationViewCache)to;
                // A new interpolated rectangle replaces the field rather than editing the current
                // one.
                _barRectangle = _AnimationUtility._UpdateAnimation(fromShape._getRectangle(), toShape._getRectangle(), scale);
                _afterShapeChanged();
            }
        }

        /// <summary>
        /// Scales the bar's thickness around its centre. Unswapped with left 10, width 20 and
        /// percentage 1.5: width becomes 30 and left 10 - 0.5 * 20 / 2 = 5, so the centre stays at
        /// 20. With swapped axes the height and top are scaled instead.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (!(origin is IBarXyCartesianPointAnimationViewCache))
                return;
            var originShape = (IBarXyCartesianPointAnimationViewCache)origin;
            if (_getSwapAxes())
            {
                _barRectangle.height = originShape._getRectangle().height * percentage;
                _barRectangle.top = originShape._getRectangle().top - (percentage - 1) * originShape._getRectangle().height / 2;
            }
            else
            {
                _barRectangle.width = originShape._getRectangle().width * percentage;
                _barRectangle.left = originShape._getRectangle().left - (percentage - 1) * originShape._getRectangle().width / 2;
            }
            _afterShapeChanged();
        }

        /// <summary>
        /// Like the percentage scale but adds a fixed pixel amount. A width of 20 with pixel 6
        /// becomes 26, and left moves back by 3 to keep the centre.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (!(origin is IBarXyCartesianPointAnimationViewCache))
                return;
            var originShape = (IBarXyCartesianPointAnimationViewCache)origin;
            if (_getSwapAxes())
            {
                _barRectangle.height = originShape._getRectangle().height + pixel;
                _barRectangle.top = originShape._getRectangle().top - pixel / 2;
            }
            else
            {
                _barRectangle.width = originShape._getRectangle().width + pixel;
                _barRectangle.left = originShape._getRectangle().left - pixel / 2;
            }
            _afterShapeChanged();
        }

        public IPath _getRipplePathByPercentage(double percentage)
        {
            // Turns a percentage into pixel growth of the thickness. For example, width 20 at 1.5
            // gives 10 pixels, which is passed to _getRipplePath.
            if (!_getSwapAxes())
                return this._getRipplePath(this._getBarRectangle().width * (percentage - 1));
            return this._getRipplePath(this._getBarRectangle().height * (percentage - 1));
        }

        public IPath _getRipplePathByPixel(double pixel)
        {
            return this._getRipplePath(pixel);
        }

        /// <summary>
        /// Builds an outer rectangle grown by scale and returns the ring between it and the bar,
        /// rounded by the bar's border radius. A non-baseline bar grows by scale / 2 on every side:
        /// rect (10, 10, 20, 40) with scale 4 gives (8, 8, 24, 44).
        /// </summary>
        private IPath _getRipplePath(double scale)
        {
            IRectangle rect = this._getBarRectangle();
            bool _swapAxies = _getSwapAxes();
            bool reversed = _reversed();
            bool positive = _isPositive();
            IRectangle rect2 = null;
            // For a baseline point, one edge along the value direction is kept. Unswapped with
            // reversed differing from positive, the top rises by scale / 2 and the bottom stays;
            // otherwise the top stays and the bottom extends. Swapped, the left edge or the right
            // edge is kept in the same way.
            if (_isBaseLinePoint())
            {
                if (!_swapAxies)
                {
                    if (reversed != positive)
                        rect2 = DrawingFactory.buildRectangle(rect.left - scale / 2, rect.top - scale / 2, rect.width + scale, rect.height + scale / 2);
                    else
                        rect2 = DrawingFactory.buildRectangle(rect.left - scale / 2, rect.top, rect.width + scale, rect.height + scale / 2);
                }
                else
                {
                    if (reversed != positive)
                        rect2 = DrawingFactory.buildRectangle(rect.left, rect.top - scale / 2, rect.width + scale / 2, rect.height + scale);
                    else
                        rect2 = DrawingFactory.buildRectangle(rect.left - scale / 2, rect.top - scale / 2, rect.width + scale / 2, rect.height + scale);
                }
            }
            else
            {
                rect2 = DrawingFactory.buildRectangle(rect.left - scale / 2, rect.top - scale / 2, rect.width + scale, rect.height + scale);
            }
            if (rect2 != null)
                return _AnimationPathUtility._buildRectangleRingWithBorderRadius(rect, rect2, this._getBorderRadius());
            return null;
        }

        #endregion

        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// The point lists are built lazily; one call to _generatePoints fills both the xs and ys,
        /// so the first of _getXs or _getYs builds them for the other as well.
        /// </summary>
        public override List<double> _getXs()
        {
            if (_xs == null)
            {
                this._generatePoints();
            }
            return _xs;
        }

        public override List<double> _getYs()
        {
            if (_ys == null)
            {
                this._generatePoints();
            }
            return _ys;
        }

        #region private method

        /// <summary>
        /// Gathers up to five quadrangle options and merges them into a fresh option in a fixed
        /// order: data point, selected default, selected API, unselected default, hover. Selected
        /// and unselected styles are exclusive and apply only while the plot area has a selection.
        /// The hover style applies only while hovered.
        /// </summary>
        private IQuadrangleStyleOption _getQuadrangleStyleOption(IRenderContext context)
        {
            IDataPointStyleOption dataPointStyle = this._getDataPointStyleOption();
            IQuadrangleStyleOption dataPointqSquareStyle = dataPointStyle != null ? dataPointStyle.quadrangleStyle : null;

            IQuadrangleStyleOption selectedSquareDefaultStyle = null;
            IQuadrangleStyleOption selectedSquareApiStyle = null;
            IQuadrangleStyleOption unselectedSquareDefaultStyle = null;

            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    var selectedDefaultStyle = this._getSelectedStyleOption();
                    selectedSquareDefaultStyle = selectedDefaultStyle != null ? selectedDefaultStyle.quadrangleStyle : null;

                    var selectedApiStyle = context.apiSelectedStyle;
                    if (selectedApiStyle != null && selectedApiStyle.quadrangleStyle != null)
                    {
                        selectedSquareApiStyle = selectedApiStyle.quadrangleStyle;
                    }
                }
                else
                {
                    var unselectedDefaultStyle = this._getUnselectedStyleOption();
                    unselectedSquareDefaultStyle = unselectedDefaultStyle != null ? unselectedDefaultStyle.quadrangleStyle : null;
                }
            }

            IQuadrangleStyleOption hoverSquareDefaultStyle = null;
            if (_isHover())
            {
                var hoverDefaultStyle = this._getPlotDefinition()._plotConfigOption.hoverStyle;
                if (hoverDefaultStyle != null && hoverDefaultStyle.quadrangleStyle != null)
                {
                    hoverSquareDefaultStyle = hoverDefaultStyle.quadrangleStyle;
                }
            }

            // When every source is null it returns null rather than an empty option, so the style
            // getters return null and build nothing.
            if (dataPointqSquareStyle == null && selectedSquareDefaultStyle == null && selectedSquareApiStyle == null &&
                unselectedSquareDefaultStyle == null && hoverSquareDefaultStyle == null)
            {
                return null;
            }

            var quadrangleStyle = new _QuadrangleStyleOption(null, null);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, dataPointqSquareStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, selectedSquareDefaultStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, selectedSquareApiStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, unselectedSquareDefaultStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(quadrangleStyle, hoverSquareDefaultStyle);
            return quadrangleStyle;
        }

        private void _generatePoints()
        {
            IBorderRadiusOption borderRadius = this._getBorderRadius();
            IPolyline line;
            // When a rounded-rectangle path can be built for the border radius, the points follow
            // the rounded outline; otherwise they are the rectangle's corners.
            if (_PathUtility._buildRectangleWithBorderRadius(_getBarRectangle().left, _getBarRectangle().top, _getBarRectangle().width, _getBarRectangle().height, borderRadius) != null)
                line = _BorderRadiusExtension._createPtsFromBorderRadiusRect(_getBarRectangle().left, _getBarRectangle().top, _getBarRectangle().width, _getBarRectangle().height, borderRadius);
            else
                line = _GraphicsUtility.createPtsFromRect(_getBarRectangle());
            _setXs(line._xs);
            _setYs(line._ys);
        }

        #endregion

        #region layout

        /// <summary>
        /// Maps the x and y domain bounds to pixels through each axis's scale model. The bar is
        /// laid out only when all four results are non-null and not NaN; otherwise the view is
        /// hidden. _afterShapeChanged runs in both cases.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            IDataDomain xDomainValues = _getXDomainValues(null);
            IDataDomain yDomainValues = _getYDomainValues();
            var cartesianGroupView = _getCartesianGroupView();
            IAxisView xAx = cartesianGroupView._xAxisView();
            IAxisView yAx = cartesianGroupView._yAxisView();
            double? _xMin = xAx._scaleModel._value(xDomainValues._min);
            double? _xMax = xAx._scaleModel._value(xDomainValues._max);
            double? _yMin = yAx._scaleModel._value(yDomainValues._min);
            double? _yMax = yAx._scaleModel._value(yDomainValues._max);

            if (_xMin != null && _xMax != null && _yMin != null && _yMax != null && !double.IsNaN((double)_xMin) && !double.IsNaN((double)_xMax) && !double.IsNaN((double)_yMin) && !double.IsNaN((double)_yMax))
            {
                if (xDomainValues._min != null && xDomainValues._max != null)
                {
                    // The x position is set to the midpoint of the x domain in domain units; for
                    // example, a domain of 2 to 4 gives 3.
                    var domainMin = _Utility._toNonNullNumber(xDomainValues._min, 0);
                    var domainMax = _Utility._toNonNullNumber(xDomainValues._max, 0);
                    this._setXPos(domainMin + (domainMax - domainMin) / 2);
                }

                // The bounds are ordered because a scale can return the min and max pixels in
                // either order.
                double xMin = Math.min(_xMin, _xMax);
                double xMax = Math.max(_xMin, _xMax);
                double yMin = Math.min(_yMin, _yMax);
                double yMax = Math.max(_yMin, _yMax);
                double width = xMax - xMin;
                // The width is kept at least 1 pixel so a very narrow bar still has a visible
                // thickness; the height is not clamped here.
                if (width < 1)
                    width = 1;
                double height = yMax - yMin;
                IRectangle rect = null;
                // With swapped axes the x pixels run vertically, so the x and y extents exchange
                // places in the rectangle.
                if (_getSwapAxes())
                    rect = DrawingFactory.buildRectangle(yMin, xMin, height, width);
                else
                    rect = DrawingFactory.buildRectangle(xMin, yMin, width, height);
                // When the value domain has a single value and the height is under 1 pixel, the
                // layout helper reshapes the rectangle so the bar is not flat.
                if (yDomainValues._max == yDomainValues._min && yDomainValues._min != null && height < 1)
                    rect = _pointViewLayout.layout(rect, _getSwapAxes());
                // The x offset is scaled by the bar width, but the y offset is not. With swapped
                // axes, the y offset moves the bar horizontally and the x offset vertically.
                double x = this._xOffset(cartesianGroupView, width);
                double y = this._yOffset(cartesianGroupView);
                rect.offset(_getSwapAxes() ? y : x, _getSwapAxes() ? x : y);
                _visible = true;
                // Each visible layout adds this view to the plot view's visual views.
                cartesianGroupView._getCartesianPlotView()._visualViews.push(this);
                // _barRectangle gets a clone, so later in-place animation changes do not touch the
                // rectangle built here.
                _barRectangle = rect.clone();
            }
            else
                _visible = false;
            _afterShapeChanged();
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        #endregion

        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            // The attachment agent is tied to the bar's rectangle.
            return new _AttachmentAgentManager(
                new _BarPointViewRectangleAttachmentAgent(this)
            );
        }

        #region point view

        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            // No data label view is created when the point has no data label option.
            var dataLabelOption = this._dataLabel();
            if (dataLabelOption != null)
            {
                return new _BarXyCartesianPointDataLabelView<_BarXyCartesianPointView<TDefinition, TOwnerView, TData>, IPlotConfigTextOption>(this, dataLabelOption, option);
            }
            return null;
        }

        #endregion

        #region _getXXbccc
        protected override IRectangle _pointsRect()
        {
            // Each rectangle getter returns a clone so callers can change it without moving the
            // bar.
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

        public override IShape _shape()
        {
            // The shape is centred on the bar rectangle and uses its width and height.
            return new _RectangleShape(this._getBarRectangle().center.x, this._getBarRectangle().center.y, this._getBarRectangle().width, this._getBarRectangle().height, 0);
        }

        /// <summary>
        /// Returns the four corners in the order top-left, top-right, bottom-left, bottom-right. A
        /// zero or negative size is replaced with 2, so a flat bar still has corners 2 pixels
        /// apart.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var points = new List<IPoint>();
            var rect = this._getBarRectangle().clone();
            if (rect.width <= 0)
                rect.width = 2;
            if (rect.height <= 0)
                rect.height = 2;
            points.push(DrawingFactory.buildPoint(rect.left, rect.top));
            points.push(DrawingFactory.buildPoint(rect.right, rect.top));
            points.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
            points.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
            return points;
        }

        public override bool _isVisible()
        {
            // Only for values outside the axis ranges is the bar hidden when it does not intersect
            // the plot rectangle. That rectangle comes from the y axis if it is a line axis, else
            // from the x axis, else from the plot view.
            if (valueIsOutOfAxesRange)
            {
                IRectangle pointRect = this._getBarRectangle();
                IRectangle rect = null;
                ICartesianGroupView groupview = this._getCartesianGroupView();
                IAxisView xaxis = groupview._xAxisView();
                IAxisView yaxis = groupview._yAxisView();
                if (yaxis != null && yaxis is ILineAxisView)
                {
                    rect = ((ILineAxisView)yaxis)._plotRect();
                }
                else if (xaxis != null && xaxis is ILineAxisView)
                {
                    rect = ((ILineAxisView)xaxis)._plotRect();
                }
                else
                {
                    rect = this._getCartesianPlotView()._rectangle();
                }

                if (!pointRect.intersectsWith(rect))
                {
                    return false;
                }
            }
            return base._isVisible();
            
        }

        /// <summary>
        /// Uses the point's own offset, else the group's, treating null or NaN as 0, and multiplies
        /// it by the width: 0.25 with width 40 gives 10.
        /// </summary>
        private double _xOffset(ICartesianGroupView group, double w)
        {
            var xOffset = this.xOffset == null ? group._getXOffset() : this.xOffset;

            xOffset = xOffset == null || Functions.isNaN(xOffset) ? 0 : xOffset;
            return (double)xOffset * w;
        }

        /// <summary>
        /// Same fallback as _xOffset, but the value is returned in pixels without scaling.
        /// </summary>
        private double _yOffset(ICartesianGroupView group)
        {
            var yOffset = this.yOffset == null ? group._getYOffset() : this.yOffset;

            yOffset = yOffset == null || Functions.isNaN(yOffset) ? 0 : yOffset;
            return (double)yOffset;
        }

        /// <summary>
        /// Hit testing uses the plain bar rectangle, so it ignores the border radius.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var p = DrawingFactory.buildPoint(x, y);
            return this._getBarRectangle().contains(p);
        }

        #endregion
    }
}
