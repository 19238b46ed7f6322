/*
 * Lays out, draws, animates and hit-tests one data point of a funnel series as a six-vertex
 * polygon: top-left, top-right, neck-right, bottom-right, bottom-left and neck-left.
 * _layoutContent turns the point's x and y domain values into pixel vertices and stores them in
 * the six protected point fields. The drawing, bounds, hit-test, adorner and ripple-path code all
 * read those fields. The animation methods overwrite the same fields or install a substitute
 * polygon in _graphicsShape, which _draw then uses instead of this view. Until layout has set all
 * six vertices, the point lists are empty and most geometry methods return 0, null or nothing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The funnel-specific geometry and drawing sit on top of the bar cartesian point base; the
    /// type parameters and constructor arguments are handed to that base unchanged.
    /// </summary>
    public class _FunnelPointView<TDefinition, TOwnerView, TData> :
        _BaseBarCartesianPointView<TDefinition, TOwnerView, TData>,
        IFunnelPointView,
        IBarCartesianPointView,
        ICartesianPointView,
        IPointView,
        IView,
        IQueryInterface,
        IModelView,
        IViewWithHitTest,
        IViewModel,
        IModel,
        IHoverView,
        IAdornerSelectingView,
        ISelectingView,
        IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportLegendColorView,
        ISupportLegendShapeView,
        ISupportLegendSizeView,
        ISupportLegendLightnessView,
        ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor,
        IAnimationView,
        GrapeCity.DataVisualization.Options.IWithDataPointStyleOption,
        GrapeCity.DataVisualization.Options.IWithSelectedStyleOption,
        IWithContains,
        GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption,
        IRectangleView,
        IBoundingRectangle,
        ITemplateProxy,
        ITokenProxy,
        IIdentifierProxy,
        ITextFormatProxy,
        IWithSwapAxes,
        IWithAxisMode,
        IGraphicsShapeView,
        IUpdateAnimationGraphicsShapeView,
        IAnimationGraphicsShapeView,
        IScaleAnimationGraphicsShapeView,
        IPathRippleAnimationGraphicsShapeView,
        IFunnelGraphicsShape,
        IGraphicsShape1,
        IWithStyle,
        IWithClipping,
        IXyCartesianPointModel,
        ICartesianPointModel,
        IPointModel
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        // Substitute shape used only by _runUpdateAnimation when it morphs from a non-funnel
        // cartesian cache. It stays null otherwise. Whenever it is non-null, _draw renders it in
        // place of the funnel polygon.
        private IPolygonGraphicsShape1 _graphicsShape = null;

        public _FunnelPointView(TOwnerView ownreView, TData data, int index) : base(ownreView, data, index)
        {
        }

        // _draw always goes through this call, so setting or clearing _graphicsShape is enough to
        // switch between the morph polygon and the funnel itself.
        public IGraphicsShape1 _getGraphicsShape()
        {
            return _graphicsShape != null ? _graphicsShape : this;
        }

        // Vertices are in pixel coordinates, with x and y exchanged when axes are swapped. Top
        // vertices come from the y-domain maximum and bottom vertices from the minimum. When there
        // is no neck, the neck fields hold the same point objects as the top fields. All six stay
        // null until the first successful layout.
        protected IPoint _topLeft;
        protected IPoint _topRight;
        protected IPoint _neckLeft;
        protected IPoint _neckRight;
        protected IPoint _bottomLeft;
        protected IPoint _bottomRight;

        public IPoint _getTopLeft()
        {
            return _topLeft;
        }

        public IPoint _getTopRight()
        {
            return _topRight;
        }

        public IPoint _getNeckLeft()
        {
            return _neckLeft;
        }

        public IPoint _getNeckRight()
        {
            return _neckRight;
        }

        public IPoint _getBottomLeft()
        {
            return _bottomLeft;
        }

        public IPoint _getBottomRight()
        {
            return _bottomRight;
        }

        // The order runs around the outline: top edge, right side down through the neck, bottom
        // edge, then the left side back up. The xs and ys lists, the hit-test polygon and the
        // drawn polygon all follow this order. If any vertex is missing, the list is empty rather
        // than partial.
        public List<IPoint> _getFunnelPoints()
        {
            if (this._isPointValueValid())
            {
                return new List<IPoint> { _getTopLeft(), _getTopRight(), _getNeckRight(), _getBottomRight(), _getBottomLeft(), _getNeckLeft() };
            }
            return new List<IPoint>();
        }

        public List<double> _getFunnelXs()
        {
            var points = _getFunnelPoints();
            // The mapping preserves order, so index i of the xs list pairs with index i of the ys
            // list from _getFunnelYs.
            return ArrayExtension.map(points, a => a.x);
        }

        public List<double> _getFunnelYs()
        {
            var points = _getFunnelPoints();
            return ArrayExtension.map(points, a => a.y);
        }

        // Measured as the point-to-point distance between the two top corners, so it works the
        // same with swapped axes. It is 0 both before layout and when the top is an apex.
        public double _getTopWidth()
        {
            if (!this._isPointValueValid())
            {
                return 0;
            }
            return _ShapeUtil.DisPointToPoint(_getTopLeft(), _getTopRight());
        }

        // The neck and bottom widths follow the same rule as the top width: 0 when any vertex is
        // missing, otherwise the corner-to-corner distance.
        public double _getNeckWidth()
        {
            if (!this._isPointValueValid())
            {
                return 0;
            }
            return _ShapeUtil.DisPointToPoint(_getNeckLeft(), _getNeckRight());
        }

        public double _getBottomWidth()
        {
            if (!this._isPointValueValid())
            {
                return 0;
            }
            return _ShapeUtil.DisPointToPoint(_getBottomLeft(), _getBottomRight());
        }

        // All six vertices must be set; a partly filled set counts as invalid.
        private bool _isPointValueValid()
        {
            return _getTopLeft() != null && _getTopRight() != null && _getNeckLeft() != null && _getNeckRight() != null && _getBottomLeft() != null && _getBottomRight() != null;
        }

        // The generic computed style comes first, then the merged quadrangle options are overlaid,
        // and the external data-point style is applied last. When _getQuadrangleStyle returns
        // null, that value is passed straight to _applyStyleOption.
        public IStyle _getStyle(IRenderContext context)
        {
            var style = this._calculateStyle(context);
            _OptionUtility._applyStyleOption(style, this._getQuadrangleStyle(context));

            this._applyDataPointExternalStyle(style);
            return style;
        }

        // Each border style starts from a freshly computed full style and overlays only that
        // side's border option. The four border methods therefore differ only in which quadrangle
        // member they apply, and they add nothing when there is no quadrangle option at all.
        public IStyle _getTopBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var quadrangleStyleOption = this._getQuadrangleStyle(context);
            if (quadrangleStyleOption != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyleOption.topBorder);
            }

            return style;
        }

        public IStyle _getBottomBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var quadrangleStyleOption = this._getQuadrangleStyle(context);
            if (quadrangleStyleOption != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyleOption.bottomBorder);
            }

            return style;
        }

        public IStyle _getLeftBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var quadrangleStyleOption = this._getQuadrangleStyle(context);
            if (quadrangleStyleOption != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyleOption.leftBorder);
            }

            return style;
        }

        public IStyle _getRightBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var quadrangleStyleOption = this._getQuadrangleStyle(context);
            if (quadrangleStyleOption != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyleOption.rightBorder);
            }

            return style;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        // Draws nothing before layout. The fill style is applied first. When all four border
        // styles have equal strokes, the polygon is drawn once with that stroke. Otherwise the
        // fill is drawn without an outline, and each edge is then stroked separately with its own
        // style.
        public void _drawShape(IRender render, IRenderContext context)
        {
            if (this._getFunnelPoints().Count <= 0)
            {
                return;
            }
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));
            // Equality here is judged only by the shared stroke-style comparer, so borders that
            // differ in other style properties can still take the single-polygon path.
            _StrokeStyleEqualityComparer comparer = _StrokeStyleEqualityComparer._strokeStyleEqualityComparer;
            var styleT = this._getTopBorderStyle(context);
            var styleB = this._getBottomBorderStyle(context);
            var styleL = this._getLeftBorderStyle(context);
            var styleR = this._getRightBorderStyle(context);
            if (comparer._equalsWith(styleT, styleB) && comparer._equalsWith(styleT, styleL) && comparer._equalsWith(styleT, styleR))
            {
                _StyleUtility._applyStyle(render, styleT);
                render.drawPolygon(this._getFunnelXs(), this._getFunnelYs());
            }
            else
            {
                // The current stroke width is saved and set to 0 so the fill polygon has no
                // outline. It is then put back before the per-edge styles are applied.
                var width = render.strokeWidth;
                render.strokeWidth = 0;
                render.drawPolygon(this._getFunnelXs(), this._getFunnelYs());
                render.strokeWidth = width;
                // Each edge's style application and line drawing is bracketed by its own
                // beginTransform/restoreTransform pair, nested inside the outer pair opened at the
                // start of the method.
                render.beginTransform();

                _StyleUtility._applyStyle(render, styleT);
                // An edge is skipped when its style leaves the stroke width unset, zero or
                // negative.
                if (render.strokeWidth.HasValue)
                {
                    if (render.strokeWidth > 0)
                    { 
                        render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getTopRight().x, this._getTopRight().y);
                    }
                }
                render.restoreTransform();
                render.beginTransform();

                _StyleUtility._applyStyle(render, styleB);
                if (render.strokeWidth.HasValue)
                {
                    if (render.strokeWidth > 0)
                    { 
                        render.drawLine(this._getBottomLeft().x, this._getBottomLeft().y, this._getBottomRight().x, this._getBottomRight().y);
                    }
                }
                render.restoreTransform();
                render.beginTransform();

                // Which physical side takes the left-border style depends on swapped axes and on
                // whether _reversed() differs from _isPositive(). Unswapped with a differing pair
                // gives the top-left→neck-left→bottom-left chain; an equal pair gives the right
                // chain. Swapped axes invert this choice. For example, unswapped, not reversed and
                // positive (false versus true) draws the left style on the left chain.
                _StyleUtility._applyStyle(render, styleL);
                if (render.strokeWidth.HasValue)
                {
                    if (render.strokeWidth > 0)
                    { 
                        // Each side is drawn as two segments, top to neck and neck to bottom, so
                        // the outline follows the bend at the neck.
                        if (!this._getSwapAxes())
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y);
                            }
                            else
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y);
                            }
                        }
                        else
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y);
                            }
                            else
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y);
                            }
                        }
                    }
                }
                render.restoreTransform();
                render.beginTransform();

                // The right-border style always lands on the chain opposite to the left-border
                // style in each of the four combinations, so every side gets exactly one of the
                // two styles.
                _StyleUtility._applyStyle(render, styleR);
                if (render.strokeWidth.HasValue)
                {
                    if (render.strokeWidth > 0)
                    { 
                        if (!this._getSwapAxes())
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y);
                            }
                            else
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y);
                            }
                        }
                        else
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y);
                            }
                            else
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y);
                            }
                        }
                    }
                }
                render.restoreTransform();
            }
            render.restoreTransform();
        }

        // A new cache object wrapping this view is created on every call.
        public IAnimationViewCache _getCache()
        {
            return new _FunnelCartesianPointAnimationViewCache(this);
        }

        // Three cases are handled. A missing start with a funnel target grows the shape from its
        // bottom edge. Two funnel caches interpolate all six vertices. Two other cartesian caches
        // morph through a substitute polygon. Any other combination, including a funnel target
        // without a funnel start, leaves the view unchanged.
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from == null && to != null)
            {
                if (!(to is IFunnelCartesianPointAnimationViewCache))
                {
                    return;
                }
                IFunnelCartesianPointAnimationViewCache cache = to as IFunnelCartesianPointAnimationViewCache;
                // Only the value-axis coordinate moves: y when unswapped, x when swapped. Each top
                // or neck coordinate is interpolated from the matching bottom corner toward its
                // target, and the bottom corners are not touched. The current vertex objects are
                // written in place, so they must already exist from layout.
                if (!this._getSwapAxes())
                {
                    this._topLeft.y = InterpolationHelper.InterpolateValue(cache._getBottomLeft().y, cache._getTopLeft().y, scale);
                    this._topRight.y = InterpolationHelper.InterpolateValue(cache._getBottomRight().y, cache._getTopRight().y, scale);
                    this._neckRight.y = InterpolationHelper.InterpolateValue(cache._getBottomRight().y, cache._getNeckRight().y, scale);
                    this._neckLeft.y = InterpolationHelper.InterpolateValue(cache._getBottomLeft().y, cache._getNeckLeft().y, scale);
                }
                else
                {
                    this._topLeft.x = InterpolationHelper.InterpolateValue(cache._getBottomLeft().x, cache._getTopLeft().x, scale);
                    this._neckLeft.x = InterpolationHelper.InterpolateValue(cache._getBottomLeft().x, cache._getNeckLeft().x, scale);
                    this._topRight.x = InterpolationHelper.InterpolateValue(cache._getBottomRight().x, cache._getTopRight().x, scale);
                    this._neckRight.x = InterpolationHelper.InterpolateValue(cache._getBottomRight().x, cache._getNeckRight().x, scale);
                }
                this._afterShapeChanged();
                return;
            }
            if (from == null || to == null)
            {
                return;
            }
            // This funnel check comes before the generic cartesian one. If a cache implements both
            // interfaces, it gets full six-vertex interpolation. The interpolated points are
            // assigned to the fields as new values rather than written into the existing objects.
            if (from is IFunnelCartesianPointAnimationViewCache && to is IFunnelCartesianPointAnimationViewCache)
            {
                var currentCache = from as IFunnelCartesianPointAnimationViewCache;
                var nextCache = to as IFunnelCartesianPointAnimationViewCache;
                this._topLeft = InterpolationHelper.InterpolatePoint(currentCache._getTopLeft(), nextCache._getTopLeft(), scale);
                this._topRight = InterpolationHelper.InterpolatePoint(currentCache._getTopRight(), nextCache._getTopRight(), scale);
                this._neckRight = InterpolationHelper.InterpolatePoint(currentCache._getNeckRight(), nextCache._getNeckRight(), scale);
                this._neckLeft = InterpolationHelper.InterpolatePoint(currentCache._getNeckLeft(), nextCache._getNeckLeft(), scale);
                this._bottomRight = InterpolationHelper.InterpolatePoint(currentCache._getBottomRight(), nextCache._getBottomRight(), scale);
                this._bottomLeft = InterpolationHelper.InterpolatePoint(currentCache._getBottomLeft(), nextCache._getBottomLeft(), scale);
                this._afterShapeChanged();
                return;
            }
            if (from is ICartesianPointAnimationViewCache && to is ICartesianPointAnimationViewCache)
            {
                var currentCache = from as ICartesianPointAnimationViewCache;
                var nextCache = to as ICartesianPointAnimationViewCache;
                // While scale is in [0, 1), the morph polygon built from the two caches'
                // coordinate lists replaces the funnel when drawing. At 1 or above, or below 0, it
                // is cleared so the funnel draws itself again. This branch does not call
                // _afterShapeChanged.
                if (scale >= 0 && scale < 1)
                {
                    var points = _AnimationTransformationUtility._scalePoints(scale, currentCache._getXs(), currentCache._getYs(), nextCache._getXs(), nextCache._getYs());
                    _graphicsShape = new _PolygonGraphicsShape1(this, ArrayExtension.get(points, 0), ArrayExtension.get(points, 1), null);
                }
                else
                {
                    _graphicsShape = null;
                }
            }
        }

        // Each edge with positive width in the origin snapshot is widened by half its width times
        // (percentage − 1) on each side. For example, a top width of 40 at percentage 1.2 gives
        // delta 4, so the corners move 4 apart each way and the edge becomes 48. Coordinates are
        // recomputed from the origin on every call, so repeated frames do not compound. Zero-width
        // apex edges stay pinned.
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is IFunnelCartesianPointAnimationViewCache)
            {
                IFunnelCartesianPointAnimationViewCache from = origin as IFunnelCartesianPointAnimationViewCache;
                var swapAxes = this._getSwapAxes();
                // The reversal flag comes from the x axis of the cartesian plot view. Layout maps
                // the smaller x-domain bound to the left corner through that axis's scale.
                var axisReversed = this._getCartesianPlotView()._xAxisView()._scaleModel._getReversed();
                var currentTopWidth = from._getTopWidth();
                if (currentTopWidth > 0)
                {
                    this._scalingTop(from, swapAxes, axisReversed, currentTopWidth * (percentage - 1) * 0.5);
                }
                var currentNeckWidth = from._getNeckWidth();
                if (currentNeckWidth > 0)
                {
                    this._scalingNeck(from, swapAxes, axisReversed, currentNeckWidth * (percentage - 1) * 0.5);
                }
                var currentBottomWidth = from._getBottomWidth();
                if (currentBottomWidth > 0)
                {
                    this._scalingBottom(from, swapAxes, axisReversed, currentBottomWidth * (percentage - 1) * 0.5);
                }
                this._afterShapeChanged();
            }
        }

        // Each edge with positive width grows by the full pixel amount, half on each side. For
        // example, pixel 10 moves each corner of that edge 5 apart. Edges whose origin width is 0
        // are left where they are.
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is IFunnelCartesianPointAnimationViewCache)
            {
                IFunnelCartesianPointAnimationViewCache from = origin as IFunnelCartesianPointAnimationViewCache;
                var swapAxes = this._getSwapAxes();
                var axisReversed = this._getCartesianPlotView()._xAxisView()._scaleModel._getReversed();
                if (from._getTopWidth() > 0)
                {
                    this._scalingTop(from, swapAxes, axisReversed, pixel * 0.5);
                }
                if (from._getNeckWidth() > 0)
                {
                    this._scalingNeck(from, swapAxes, axisReversed, pixel * 0.5);
                }
                if (from._getBottomWidth() > 0)
                {
                    this._scalingBottom(from, swapAxes, axisReversed, pixel * 0.5);
                }
                this._afterShapeChanged();
            }
        }

        // The two corners always move by equal and opposite amounts, so the edge's midpoint stays
        // fixed. Unswapped, the x coordinates change: left −delta and right +delta, or the reverse
        // when the axis is reversed. Swapped, the y coordinates change with the opposite signs.
        // Only this edge's two corners are written.
        private void _scalingTop(IFunnelCartesianPointAnimationViewCache from, bool swapAxes, bool reversed, double delta)
        {
            if (!swapAxes)
            {
                if (!reversed)
                {
                    _topLeft.x = from._getTopLeft().x - delta;
                    _topRight.x = from._getTopRight().x + delta;
                }
                else
                {
                    _topLeft.x = from._getTopLeft().x + delta;
                    _topRight.x = from._getTopRight().x - delta;
                }
            }
            else 
            {      
                if (!reversed)
                {
                    _topLeft.y = from._getTopLeft().y + delta;
                    _topRight.y = from._getTopRight().y - delta;
                }
                else
                {
                    _topLeft.y = from._getTopLeft().y - delta;
                    _topRight.y = from._getTopRight().y + delta;
                }
            }
        }

        // Same sign pattern as _scalingTop, applied to the two neck corners.
        private void _scalingNeck(IFunnelCartesianPointAnimationViewCache from, bool swapAxes, bool reversed, double delta)
        {
            if (!swapAxes)
            {
                if (!reversed)
                {
                    _neckLeft.x = from._getNeckLeft().x - delta;
                    _neckRight.x = from._getNeckRight().x + delta;
                }
                else
                {
                    _neckLeft.x = from._getNeckLeft().x + delta;
                    _neckRight.x = from._getNeckRight().x - delta;
                }
            }
            else 
            {      
                if (!reversed)
                {
                    _neckLeft.y = from._getNeckLeft().y + delta;
                    _neckRight.y = from._getNeckRight().y - delta;
                }
                else
                {
                    _neckLeft.y = from._getNeckLeft().y - delta;
                    _neckRight.y = from._getNeckRight().y + delta;
                }
            }
        }

        // Same sign pattern as _scalingTop, applied to the two bottom corners.
        private void _scalingBottom(IFunnelCartesianPointAnimationViewCache from, bool swapAxes, bool reversed, double delta)
        {
            if (!swapAxes)
            {
                if (!reversed)
                {
                    _bottomLeft.x = from._getBottomLeft().x - delta;
                    _bottomRight.x = from._getBottomRight().x + delta;
                }
                else
                {
                    _bottomLeft.x = from._getBottomLeft().x + delta;
                    _bottomRight.x = from._getBottomRight().x - delta;
                }
            }
            else 
            {      
                if (!reversed)
                {
                    _bottomLeft.y = from._getBottomLeft().y + delta;
                    _bottomRight.y = from._getBottomRight().y - delta;
                }
                else
                {
                    _bottomLeft.y = from._getBottomLeft().y - delta;
                    _bottomRight.y = from._getBottomRight().y + delta;
                }
            }
        }

        // One offset is used for the whole ring, based on the larger of the top and bottom widths;
        // the neck is ignored. For example, widths 40 and 10 at percentage 1.5 give delta 40 × 0.5
        // × 0.5 = 10.
        public IPath _getRipplePathByPercentage(double percentage)
        {
            var maxLengthX = Math.max(new double[] { this._getTopWidth(), this._getBottomWidth() });
            return this._buildPath(maxLengthX * (percentage - 1) * 0.5);
        }

        // The ring offset is half the pixel amount, matching how _runPixelScaleAnimation splits a
        // pixel change across the two sides.
        public IPath _getRipplePathByPixel(double pixel)
        {
            return this._buildPath(pixel * 0.5);
        }

        // Returns null before layout. Otherwise it clones the six vertices, pushes the clones
        // outward by delta with _ripplePoint, and builds a ring between the untouched live
        // vertices and the moved clones. The offsets depend on which end is an apex (bottom width
        // 0, top width 0, or neither), on swapped axes, on whether positive equals reversed, and
        // on whether the neck coincides with an end. Cloning keeps the live vertices from moving.
        private IPath _buildPath(double delta)
        {
            if (!this._isPointValueValid())
            {
                return null;
            }
            var swapAixes = this._getSwapAxes();
            // The constructor takes the vertices in outline order: top-left, top-right,
            // neck-right, bottom-right, bottom-left, neck-left. _ripplePoint instead takes its
            // offsets grouped as the left top, neck and bottom, followed by the right top, neck
            // and bottom.
            var funnelPoint = new _FunnelPolygon(
                this._getTopLeft().clone(), this._getTopRight().clone(), this._getNeckRight().clone(), this._getBottomRight().clone(), this._getBottomLeft().clone(), this._getNeckLeft().clone()
            );
            var reversed = this._reversed();
            var positive = this._isPositive();
            // Only the swapped branches use this flag, and it compares x alone. The unswapped
            // branches instead compare the neck's y with the bottom or top y directly.
            var topEqualWide = this._getNeckLeft().x == this._getTopLeft().x;
            // When the point is a base-line point, the offsets on the baseline-side vertices are
            // replaced by 0, so the ring does not extend past the baseline.
            var equalZero = this._isBaseLinePoint();
            // The bottom is an apex here, so the bottom corners coincide. Their offsets treat them
            // as one tip rather than spreading them apart.
            if (this._getBottomWidth() == 0)
            {
                if (swapAixes)
                {
                    if (positive == reversed)
                    {
                        if (topEqualWide)
                        {
                            this._ripplePoint(funnelPoint, -delta, delta, -delta, delta, equalZero ? 0 : delta, equalZero ? delta : 0, -delta, -delta, -delta, -delta, equalZero ? 0 : delta, equalZero ? -delta : 0);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, -delta, delta, -delta, delta, equalZero ? 0 : delta, delta, -delta, -delta, -delta, -delta, equalZero ? 0 : delta, -delta);
                        }
                    }
                    else
                    {
                        if (topEqualWide)
                        {
                            this._ripplePoint(funnelPoint, delta, delta, delta, delta, equalZero ? 0 : -delta, equalZero ? delta : 0, delta, -delta, delta, -delta, equalZero ? 0 : -delta, equalZero ? -delta : 0);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, delta, delta, delta, delta, equalZero ? 0 : -delta, delta, delta, -delta, delta, -delta, equalZero ? 0 : -delta, -delta);
                        }
                    }
                }
                else
                {
                    if (positive == reversed)
                    {
                        if (this._getNeckLeft().y == this._getBottomLeft().y)
                        {
                            this._ripplePoint(funnelPoint, -delta, delta, equalZero ? -delta : 0, equalZero ? 0 : -delta, equalZero ? -delta : 0, equalZero ? 0 : -delta, delta, delta, equalZero ? delta : 0, equalZero ? 0 : delta, equalZero ? delta : 0, equalZero ? 0 : delta);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, -delta, delta, -delta, delta, -delta, equalZero ? 0 : -delta, delta, delta, delta, delta, delta, equalZero ? 0 : -delta);
                        }
                    }
                    else
                    {
                        if (this._getNeckLeft().y == this._getBottomLeft().y)
                        {
                            this._ripplePoint(funnelPoint, -delta, -delta, equalZero ? -delta : 0, equalZero ? 0 : delta, equalZero ? -delta : 0, equalZero ? 0 : delta, delta, -delta, equalZero ? delta : 0, equalZero ? 0 : delta, equalZero ? delta : 0, equalZero ? 0 : delta);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, -delta, -delta, -delta, -delta, -delta, equalZero ? 0 : delta, delta, -delta, delta, -delta, delta, equalZero ? 0 : delta);
                        }
                    }
                }
            }
            else if (this._getTopWidth() == 0)
            {
                if (swapAixes)
                {
                    if (positive == reversed)
                    {
                        if (topEqualWide)
                        {
                            this._ripplePoint(funnelPoint, -delta, 0, -delta, 0, equalZero ? 0 : delta, delta, -delta, 0, -delta, 0, equalZero ? 0 : delta, -delta);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, -delta, 0, -delta, delta, equalZero ? 0 : delta, delta, -delta, 0, -delta, -delta, equalZero ? 0 : delta, -delta);
                        }
                    }
                    else
                    {
                        if (topEqualWide)
                        {
                            this._ripplePoint(funnelPoint, delta, 0, delta, 0, equalZero ? 0 : -delta, delta, delta, 0, delta, 0, equalZero ? 0 : -delta, -delta);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, delta, 0, delta, delta, equalZero ? 0 : -delta, delta, delta, 0, delta, -delta, equalZero ? 0 : -delta, -delta);
                        }
                    }
                }
                else
                {
                    if (positive == reversed)
                    {
                        if (this._getNeckLeft().y == this._getTopLeft().y)
                        {
                            this._ripplePoint(funnelPoint, 0, delta, 0, delta, -delta, equalZero ? 0 : -delta, 0, delta, 0, delta, delta, equalZero ? 0 : -delta);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, 0, delta, -delta, delta, -delta, equalZero ? 0 : -delta, 0, delta, delta, delta, delta, equalZero ? 0 : -delta);
                        }
                    }
                    else
                    {
                        if (this._getNeckLeft().y == this._getTopLeft().y)
                        {
                            this._ripplePoint(funnelPoint, 0, -delta, 0, -delta, -delta, equalZero ? 0 : delta, 0, -delta, 0, -delta, delta, equalZero ? 0 : delta);
                        }
                        else
                        {
                            this._ripplePoint(funnelPoint, 0, -delta, -delta, -delta, -delta, equalZero ? 0 : delta, 0, -delta, delta, -delta, delta, equalZero ? 0 : delta);
                        }
                    }
                }
            }
            else
            {
                // Neither end is an apex. Each corner moves outward on both axes.
                if (swapAixes)
                {
                    if (positive == reversed)
                    {
                        this._ripplePoint(funnelPoint, -delta, delta, -delta, delta, equalZero ? 0 : delta, delta, -delta, -delta, -delta, -delta, equalZero ? 0 : delta, -delta);
                    }
                    else
                    {
                        this._ripplePoint(funnelPoint, delta, delta, delta, delta, equalZero ? 0 : -delta, delta, delta, -delta, delta, -delta, equalZero ? 0 : -delta, -delta);
                    }
                }
                else
                {
                    if (positive == reversed)
                    {
                        this._ripplePoint(funnelPoint, -delta, delta, -delta, delta, -delta, equalZero ? 0 : -delta, delta, delta, delta, delta, delta, equalZero ? 0 : -delta);
                    }
                    else
                    {
                        // Example with delta 5: the left corners shift −5 on both x and y, and the
                        // right top and neck shift +5 on x and −5 on y. The bottom corners shift
                        // ±5 on x and +5 on y, except that their y offset becomes 0 for a
                        // base-line point.
                        this._ripplePoint(funnelPoint, -delta, -delta, -delta, -delta, -delta, equalZero ? 0 : delta, delta, -delta, delta, -delta, delta, equalZero ? 0 : delta);
                    }
                }
            }
            return _AnimationPathUtility._buildFunnelRingWithBorderRadius(
                new _FunnelPolygon(this._getTopLeft(), this._getTopRight(), this._getNeckRight(), this._getBottomRight(), this._getBottomLeft(), this._getNeckLeft()),
                funnelPoint
            );
        }

        // Adds each offset to the matching polygon point in place. The polygon passed in must
        // therefore be a copy when the original vertices must stay put.
        private void _ripplePoint(_FunnelPolygon polygon, double leftTopX, double leftTopY, double leftNeckX, double leftNeckY, double leftBottomX, double leftBottomY, double rightTopX, double rightTopY, double rightNeckX, double rightNeckY, double rightBottomX, double rightBottomY)
        {
            polygon.leftTop.x += leftTopX;
            polygon.leftTop.y += leftTopY;
            polygon.leftNeck.x += leftNeckX;
            polygon.leftNeck.y += leftNeckY;
            polygon.leftBottom.x += leftBottomX;
            polygon.leftBottom.y += leftBottomY;
            polygon.rightTop.x += rightTopX;
            polygon.rightTop.y += rightTopY;
            polygon.rightNeck.x += rightNeckX;
            polygon.rightNeck.y += rightNeckY;
            polygon.rightBottom.x += rightBottomX;
            polygon.rightBottom.y += rightBottomY;
        }

        // Once laid out, the shape is the six-vertex polygon; before that, the base shape is used.
        public override IShape _shape()
        {
            if (this._isPointValueValid())
            {
                return new _PolygonShape(this._getFunnelPoints());
            }

            return base._shape();
        }

        // Rule actions may set xOffset or yOffset. A string value is parsed as a number, any other
        // non-null value is converted to a number, and null clears the override so the group
        // offset applies again. The property names are matched exactly and case-sensitively. Every
        // other property is passed to the base.
        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == "xOffset")
            {
                this.xOffset = _Utility._anyObjectIsString(value) ? _Utility._parseStringToNumber(_Utility._anyObjectToString(value)) : value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
            }
            else if (property == "yOffset")
            {
                this.yOffset = _Utility._anyObjectIsString(value) ? _Utility._parseStringToNumber(_Utility._anyObjectToString(value)) : value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
            }
            else
            {
                base._setRuleActionValue(property, value);
            }
        }

        // Per-point override of the group view's x offset. It is read as a fraction of the
        // reference width in _getXOffset, not as pixels.
        public double? xOffset {
            get {
                return _xOffset;
            }
            set {
                _xOffset = value;
            }
        }
        private double? _xOffset = null;
        // Per-point override of the group view's y offset. Unlike xOffset, it is added as is,
        // without scaling.
        public double? yOffset {
            get {
                return _yOffset;
            }
            set {
                _yOffset = value;
            }
        }
        private double? _yOffset = null;

        // During a cartesian morph animation this draws the substitute polygon; otherwise it draws
        // this view's own funnel.
        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        // Collects quadrangle options from up to five sources and merges them in a fixed order
        // into a new option. The order is the data-point style, the selected style, the
        // API-selected style from the render context, the unselected style, and the hover style.
        // Selected and unselected styles are considered only when the plot area has a selection,
        // and only one of the two applies. Returns null when none of the five is present.
        public IQuadrangleStyleOption _getQuadrangleStyle(IRenderContext context)
        {
            var dataPointStyle = this._getDataPointStyleOption();
            var style = dataPointStyle != null ? dataPointStyle.quadrangleStyle : null;
            IQuadrangleStyleOption selectedStyle = null;
            IQuadrangleStyleOption apiSelectedStyle = null;
            IQuadrangleStyleOption unselectedStyle = null;
            IQuadrangleStyleOption hoverQuadrangleStyle = null;
            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    var selectStyle = this._getSelectedStyleOption();
                    selectedStyle = selectStyle != null ? selectStyle.quadrangleStyle : null;
                    var selectStyle_by_api = context.apiSelectedStyle;
                    if (selectStyle_by_api != null && selectStyle_by_api.quadrangleStyle != null)
                    {
                        apiSelectedStyle = selectStyle_by_api.quadrangleStyle;
                    }
                }
                else
                {
                    var unselectStyle = this._getUnselectedStyleOption();
                    unselectedStyle = unselectStyle != null ? unselectStyle.quadrangleStyle : null;
                }
            }
            if (this._isHover())
            {
                var hoverStyle = this._getPlotDefinition()._plotConfigOption.hoverStyle;
                if (hoverStyle != null)
                {
                    if (hoverStyle.quadrangleStyle != null)
                    {
                        hoverQuadrangleStyle = hoverStyle.quadrangleStyle;
                    }
                }
            }
            if (style == null && selectedStyle == null && apiSelectedStyle == null && unselectedStyle == null && hoverQuadrangleStyle == null)
            {
                return null;
            }
            var result = new _QuadrangleStyleOption(null, null);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, style);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, selectedStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, apiSelectedStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, unselectedStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, hoverQuadrangleStyle);
            return result;
        }

        // Coinciding vertices are reported once. For example, with no neck the neck fields are the
        // top points, so six vertices reduce to four locations. A zero-width apex reduces the set
        // further.
        protected override List<IPoint> _createAdornerLocations()
        {
            List<IPoint> locations = new List<IPoint>();
            foreach (var item in this._getFunnelPoints())
            {
                if (!ArrayExtension.some(locations, a => _PointEqualityComparer._pointEqualityComparer._equalsWith(a, item)))
                {
                    ArrayExtension.push(locations, item);
                }
            }

            return locations;
        }

        // The larger of the plot's bar-top and bar-bottom values, used as the cluster width
        // fallback during layout.
        protected override double _getBarWidth()
        {
            var plot = this._getPlotView() as IBarCartesianPlotView;
            return Math.max(new double[] { plot._barBottom(), plot._barTop() });
        }

        // Layout runs only when all four domain bounds exist and none is NaN. Otherwise the point
        // is marked invisible and its vertex fields keep whatever they held before.
        // _afterShapeChanged runs in both cases.
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            var xDomain = this._getXDomainValues((double?)null);
            var yDomain = this._getYDomainValues();
            if (xDomain._min.HasValue && xDomain._max.HasValue && yDomain._min.HasValue && yDomain._max.HasValue
                && !Functions.isNaN(xDomain._min) && !Functions.isNaN(xDomain._max) && !Functions.isNaN(yDomain._min) && !Functions.isNaN(yDomain._max))
            {
                var xmin = _Utility._toNonNullNumber(xDomain._min, 0);
                var xmax = _Utility._toNonNullNumber(xDomain._max, 0);
                // The point's x position is the middle of its x domain. For example, a domain of 2
                // to 4 gives 3.
                this._setXPos(xmin + (xmax - xmin) / 2);

                var parentView = this._getCartesianGroupView();
                var plotView = this._getPlotView() as IBarCartesianPlotView;
                var xAxisView = parentView._xAxisView();
                var yAxisView = parentView._yAxisView();
                double? clusterWidth = plotView.__getClusterWidth(this._owner._getCartesianSeriesDataModel());
                // A missing or NaN cluster width falls back to the bar width, so the divisions
                // below always have a divisor.
                if (Functions.isNaN(clusterWidth) || !clusterWidth.HasValue)
                {
                    clusterWidth = this._getBarWidth();
                }

                // The neck sits at neckHeight of the way from the y minimum to the maximum. For
                // example, y 0 to 100 with neckHeight 0.4 puts the neck at 40.
                var deltaY = yDomain._max - yDomain._min;
                var neckHeight = plotView._neckHeight();
                var ylevel = deltaY * neckHeight;
                double neckValue = (ylevel + yDomain._min).Value;
                // The bar-top and bar-bottom values are divided by the cluster width to get the
                // fractions passed to _getXDomainValues. These fractions produce the x extents of
                // the top and bottom edges.
                double maxyPixel = (plotView._barTop() / clusterWidth).Value;
                double minyPixel = (plotView._barBottom() / clusterWidth).Value;

                var xy_boundary = this._getXDomainValues(maxyPixel);
                var xy_baseline = this._getXDomainValues(minyPixel);

                // When stacked, the neck is measured from the plot's baseline toward the extreme
                // stacked value of this point: the maximum when the domain ascends, otherwise the
                // minimum. A segment whose top lies between the neck and that extreme gets a
                // narrower top edge. For example, with baseline 0, extreme 100, neckHeight 0.4,
                // topRange 6 and baseRange 2, the neck is 40 and the slope is 1/30. A top at 70
                // then gives (30 × (1/30) × 2 + 2) / 6 = 2/3, which would be 1 at the extreme and
                // 1/3 at the neck.
                if (parentView._isStack())
                {
                    var baseline = plotView._getBaseLineValue();
                    var stackedValues = plotView._getStackedValueByPoint(this);
                    var tmp_value = (yDomain._max >= yDomain._min) ? Math.max(ArrayExtension.toArray(stackedValues)) : Math.min(ArrayExtension.toArray(stackedValues));

                    neckValue = (tmp_value - baseline) * plotView._neckHeight() + baseline;
                    var topRange = _Utility._toNonNullNumber(xy_boundary._max, 0) - _Utility._toNonNullNumber(xy_boundary._min, 0);
                    var baseRange = _Utility._toNonNullNumber(xy_baseline._max, 0) - _Utility._toNonNullNumber(xy_baseline._min, 0);
                    var slope = (topRange - baseRange) * 0.5 / (tmp_value - neckValue);

                    var maxy = yDomain._max;
                    // The tests compare absolute values, so they also apply to negative stacks.
                    // The divisor is the larger of the two ranges, and ties go to baseRange.
                    if (Math.abs(maxy) > Math.abs(neckValue) && Math.abs(maxy) < Math.abs(tmp_value))
                    {
                        if (topRange > baseRange)
                        {
                            xy_boundary = this._getXDomainValues(((maxy - neckValue) * slope * 2 + baseRange) / topRange);
                        }
                        else
                        {
                            xy_boundary = this._getXDomainValues(((maxy - neckValue) * slope * 2 + baseRange) / baseRange);
                        }
                    }
                    else if (Math.abs(maxy) <= Math.abs(neckValue))
                    {
                        xy_boundary = this._getXDomainValues(minyPixel);
                    }

                    // Only the first condition is tested for the segment bottom; otherwise it
                    // keeps the bar-bottom fraction.
                    var miny = yDomain._min;
                    if (Math.abs(miny) > Math.abs(neckValue) && Math.abs(miny) < Math.abs(tmp_value))
                    {
                        if (topRange > baseRange)
                        {
                            xy_baseline = this._getXDomainValues(((miny - neckValue) * slope * 2 + baseRange) / topRange);
                        }
                        else
                        {
                            xy_baseline = this._getXDomainValues(((miny - neckValue) * slope * 2 + baseRange) / baseRange);
                        }
                    }
                }

                var xScale = xAxisView._scaleModel;
                var yScale = yAxisView._scaleModel;
                // The smaller x bound always maps to the left corner and the larger to the right,
                // whichever order _getXDomainValues returned them in.
                var topLeftPixel = xScale._value(Math.min(new double?[] { xy_boundary._max, xy_boundary._min })).Value;
                var topRightPixel = xScale._value(Math.max(new double?[] { xy_boundary._max, xy_boundary._min })).Value;
                var bottomLeftPixel = xScale._value(Math.min(new double?[] { xy_baseline._max, xy_baseline._min })).Value;
                var bottomRightPixel = xScale._value(Math.max(new double?[] { xy_baseline._max, xy_baseline._min })).Value;
                // The neck corners share the bottom corners' x pixels, so the section between the
                // neck and the bottom has straight, parallel sides.
                var neckLeftPixel = bottomLeftPixel;
                var neckRightPixel = bottomRightPixel;
                var topPixel = yScale._value(yDomain._max).Value;
                var bottomPixel = yScale._value(yDomain._min).Value;
                var neckPixel = yScale._value(neckValue).Value;
                // A neck exists only when its value lies strictly inside the y range. Otherwise
                // the neck corners are set below to the same objects as the top corners.
                var hasNeck = neckValue > Math.min(new double?[] { yDomain._min, yDomain._max }) && neckValue < Math.max(new double?[] { yDomain._min, yDomain._max });

                // The x offset is scaled by the pixel width of whichever end has the larger bar
                // value; the top is used on a tie.
                var neckwidth = plotView._barBottom() > plotView._barTop() ? bottomRightPixel - bottomLeftPixel : topRightPixel - topLeftPixel;
                var xOffset = this._getXOffset(parentView, neckwidth);
                var yOffset = this._getYOffset(parentView);
                var isSwap = this._getSwapAxes();
                // With swapped axes, the value pixel becomes x and the category pixel becomes y,
                // and each offset follows its own axis. For example, the top-left corner becomes
                // (topPixel + yOffset, topLeftPixel + xOffset).
                var topLeft = isSwap ? DrawingFactory.buildPoint(topPixel + yOffset, topLeftPixel + xOffset) : DrawingFactory.buildPoint(topLeftPixel + xOffset, topPixel + yOffset);
                var topRight = isSwap ? DrawingFactory.buildPoint(topPixel + yOffset, topRightPixel + xOffset) : DrawingFactory.buildPoint(topRightPixel + xOffset, topPixel + yOffset);
                var neckLeft = isSwap ? DrawingFactory.buildPoint(neckPixel + yOffset, neckLeftPixel + xOffset) : DrawingFactory.buildPoint(neckLeftPixel + xOffset, neckPixel + yOffset);
                var neckRight = isSwap ? DrawingFactory.buildPoint(neckPixel + yOffset, neckRightPixel + xOffset) : DrawingFactory.buildPoint(neckRightPixel + xOffset, neckPixel + yOffset);
                var bottomLeft = isSwap ? DrawingFactory.buildPoint(bottomPixel + yOffset, bottomLeftPixel + xOffset) : DrawingFactory.buildPoint(bottomLeftPixel + xOffset, bottomPixel + yOffset);
                var bottomRight = isSwap ? DrawingFactory.buildPoint(bottomPixel + yOffset, bottomRightPixel + xOffset) : DrawingFactory.buildPoint(bottomRightPixel + xOffset, bottomPixel + yOffset);

                this._topLeft = topLeft;
                this._topRight = topRight;
                this._neckLeft = hasNeck ? neckLeft : topLeft;
                this._neckRight = hasNeck ? neckRight : topRight;
                this._bottomLeft = bottomLeft;
                this._bottomRight = bottomRight;
                // The vertex fields must be assigned before this call, because _refresh reads them
                // to store the coordinate lists.
                this._refresh();
                ArrayExtension.push(parentView._getCartesianPlotView()._visualViews, this);
                _visible = true;
            }
            else
            {
                _visible = false;
            }
            this._afterShapeChanged();
        }

        // Stores the x and y coordinate lists in outline order. Before layout, both lists are
        // empty.
        protected void _refresh()
        {
            this._setXs(this._getFunnelXs());
            this._setYs(this._getFunnelYs());
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        // The per-point xOffset wins over the group's. A null or NaN value counts as 0. The result
        // is multiplied by the width, so 0.1 with a width of 80 gives 8 pixels.
        protected double _getXOffset(ICartesianGroupView groupView, double width)
        {
            var num = xOffset == null ? groupView._getXOffset() : xOffset;
            return (num != null && !Functions.isNaN(num) ? (double)num : 0) * width;
        }

        // Same precedence and null/NaN handling as _getXOffset, but the value is returned
        // unscaled.
        protected double _getYOffset(ICartesianGroupView groupView)
        {
            var num = yOffset == null ? groupView._getYOffset() : yOffset;
            return num != null && !Functions.isNaN(num) ? (double)num : 0;
        }

        // A new manager holding a single rectangle attachment agent for this view is built on each
        // call.
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[] {
			    new _FunnelPointViewRectangleAttachmentAgent(this)
		    });
        }

        // Returns null when the point has no data label, so no label view is created.
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabel = this._dataLabel();
            if (dataLabel != null)
            {
                return new _FunnelPointDataLabelView<_FunnelPointView<TDefinition, TOwnerView, TData>, IPlotConfigTextOption>(this, dataLabel, option);
            }
            return null;
        }

        // Returns null before layout. Otherwise it returns the axis-aligned box around the six
        // vertices. For example, xs from 10 to 50 and ys from 20 to 120 give a rectangle at (10,
        // 20) with width 40 and height 100.
        public override IRectangle _getBoundingRectangle()
        {
            var xs = this._getFunnelXs();
            if (xs.Count <= 0)
            {
                return null;
            }
            var ys = this._getFunnelYs();
            if (ys.Count <= 0)
            {
                return null;
            }
            var left = Math.min(ArrayExtension.toArray(xs));
            var right = Math.max(ArrayExtension.toArray(xs));
            var top = Math.min(ArrayExtension.toArray(ys));
            var bottom = Math.max(ArrayExtension.toArray(ys));
            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }

        // Substitutes an empty rectangle for the null that _getBoundingRectangle returns before
        // layout.
        public override IRectangle _getOutlineRectangle()
        {
            var rect = this._getBoundingRectangle();
            return rect != null ? rect : _DrawingUtility._buildEmptyRectangle();
        }

        // Hit-testing uses the funnel polygon's vertex lists in outline order, so the neck bend is
        // respected instead of just the bounding box.
        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            return _GraphicsUtility.IsPointInPolygon2(point, this._getFunnelXs(), this._getFunnelYs());
        }
    }
}
