/*
 * Works out and draws one funnel-shaped data point: six corner points (top, neck and bottom, each
 * with a left and right side) form the polygon that is drawn, hit-tested, bounded and labelled.
 * _layoutContent maps the point's x and y data domains through the axis scale models to fill the
 * six corner fields, applying neck height, top and bottom bar ratios, stacking and group offsets,
 * and then pushes the outline into the base view with _refresh. The other members read those
 * fields: _drawShape fills the polygon and strokes its borders, _getStyle and the border-style
 * methods layer quadrangle styles, and the ripple methods build a widened copy of the outline. The
 * animation methods write the corner fields, or _funnelPolygon, and then call _afterShapeChanged.
 * Nearly every consumer first checks that all six corners are non-null and falls back to an empty
 * list, zero width, null or the base shape when any is missing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FunnelPointView<TDefinition, TOwnerView, TData>
               : _BaseBarCartesianPointView<TDefinition, TOwnerView, TData>,
                 IFunnelPointView
               where TDefinition : class, ICartesianPlotDefinition
               where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
               where TData : class, ICartesianPointData

    {
        /// <summary>
        /// Temporary outline used only while animating from a cache that is not a funnel cache;
        /// when set, _getGraphicsShape returns it, so _draw paints it instead of this view, and it
        /// is cleared once the scale leaves the range 0 to 1.
        /// </summary>
        private IPolygonGraphicsShape1 _funnelPolygon;

        /// <summary>
        /// The six corner points are assigned by _layoutContent and are then moved in place or
        /// replaced by the animation methods; they stay null until the first layout that has a
        /// complete data domain.
        /// </summary>
        protected IPoint _topLeft;
        protected IPoint _topRight;

        protected IPoint _neckLeft;
        protected IPoint _neckRight;

        protected IPoint _bottomLeft;
        protected IPoint _bottomRight;
        public _FunnelPointView(TOwnerView ownreView, TData data, int index):base(ownreView,data,index)
        {
        }

        /// <summary>
        /// Draw target used by _draw: the animation polygon while one exists, and otherwise this
        /// view, whose _drawShape paints the funnel from its corner fields.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            if (_funnelPolygon != null)
            {
                return _funnelPolygon;
            }
            return this;
        }

        #region IFunnelPointView related        
        /// <summary>
        /// Plain accessors over the corner fields; every geometry, style and animation method reads
        /// the corners through them rather than through the fields.
        /// </summary>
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

        /// <summary>
        /// Outline order is top-left, top-right, neck-right, bottom-right, bottom-left, neck-left,
        /// which walks once around the shape so consecutive points are joined by its edges; the
        /// list is empty unless all six corners are set, so callers can test Count instead of
        /// checking for null.
        /// </summary>
        public List<IPoint> _getFunnelPoints()
        {
            if (this.__IsEmptyPoint())
            {
                return new List<IPoint>() { _getTopLeft(), _getTopRight(), _getNeckRight(), _getBottomRight(), _getBottomLeft(), _getNeckLeft() };
            }
            return new List<IPoint>();
        }

        /// <summary>
        /// Both coordinate lists come from the same _getFunnelPoints order, so index i of the x
        /// list pairs with index i of the y list; the draw, bounds and hit-test methods depend on
        /// this pairing.
        /// </summary>
        public List<double> _getFunnelXs()
        {
            return _getFunnelPoints().map((a) => a.x);
        }

        public List<double> _getFunnelYs()
        {
            return _getFunnelPoints().map((a) => a.y);
        }

        /// <summary>
        /// Straight-line distance between the two top corners, or 0 when any corner is missing;
        /// with swapped axes the corners lie on a vertical line, and the distance is still the edge
        /// length.
        /// </summary>
        public double _getTopWidth()
        {
            if (!this.__IsEmptyPoint()) { return 0; }
            return _ShapeUtil.DisPointToPoint(_getTopLeft(), _getTopRight());
        }

        /// <summary>
        /// Distance between the neck corners; when _layoutContent finds no neck, these corners
        /// equal the top corners, so this matches the top width.
        /// </summary>
        public double _getNeckWidth()
        {
            if (!this.__IsEmptyPoint()) { return 0; }
            return _ShapeUtil.DisPointToPoint(_getNeckLeft(), _getNeckRight());
        }

        /// <summary>
        /// A result of 0 here means the funnel ends in a point at the bottom, and _getRipplePath
        /// picks its first group of spread offsets from this case.
        /// </summary>
        public double _getBottomWidth()
        {
            if (!this.__IsEmptyPoint()) { return 0; }
            return _ShapeUtil.DisPointToPoint(_getBottomLeft(), _getBottomRight());
        }

        /// <summary>
        /// Returns true only when all six corners are non-null; every caller treats true as meaning
        /// that the geometry exists and false as meaning there is nothing to draw or measure.
        /// </summary>
        private bool __IsEmptyPoint()
        {
            if (_getTopLeft() != null &&
                _getTopRight() != null &&
                _getNeckLeft() != null &&
                _getNeckRight() != null &&
                _getBottomLeft() != null &&
                _getBottomRight() != null) { return true; }
            return false;
        }

        #region border
        /// <summary>
        /// Layers styles from general to specific: the base style computed for this point, then the
        /// merged quadrangle style if there is one, then any external style attached to the data
        /// point, which is applied last.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var style = this._calculateStyle(context);
            var funnelPointStyle = this._getQuadrangleStyle(context);
            if (funnelPointStyle != null)
            {
                _OptionUtility._applyStyleOption(style, funnelPointStyle);
            }
            this._applyDataPointExternalStyle(style);
            return style;
        }

        /// <summary>
        /// Each border style starts from the full fill style and overlays only that side's border
        /// option, so a side with no option of its own inherits the fill stroke; _drawShape
        /// compares the four results to decide whether a single stroke is enough.
        /// </summary>
        public IStyle _getTopBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var funnelPointStyle = this._getQuadrangleStyle(context);
            if (funnelPointStyle != null)
            {
                _OptionUtility._applyStyleOption(style, funnelPointStyle.topBorder);
            }
            return style;
        }

        public IStyle _getBottomBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var funnelPointStyle = this._getQuadrangleStyle(context);
            if (funnelPointStyle != null)
            {
                _OptionUtility._applyStyleOption(style, funnelPointStyle.bottomBorder);
            }
            return style;
        }

        public IStyle _getLeftBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var funnelPointStyle = this._getQuadrangleStyle(context);
            if (funnelPointStyle != null)
            {
                _OptionUtility._applyStyleOption(style, funnelPointStyle.leftBorder);
            }
            return style;
        }

        public IStyle _getRightBorderStyle(IRenderContext context)
        {
            var style = this._getStyle(context);
            var funnelPointStyle = this._getQuadrangleStyle(context);
            if (funnelPointStyle != null)
            {
                _OptionUtility._applyStyleOption(style, funnelPointStyle.rightBorder);
            }
            return style;
        }
        #endregion

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        /// <summary>
        /// Nothing is drawn when the outline is empty, meaning some corner is missing. The whole
        /// drawing is wrapped in one beginTransform/restoreTransform pair, and the style is cleared
        /// first so settings from a previously drawn shape do not carry over.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            if (this._getFunnelPoints().Count <= 0)
            {
                return;
            }
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));
            var topBorderStyle = this._getTopBorderStyle(context);
            var bottomBorderStyle = this._getBottomBorderStyle(context);
            var leftBorderStyle = this._getLeftBorderStyle(context);
            var rightBorderStyle = this._getRightBorderStyle(context);
            var styleEqualityComparer = _StrokeStyleEqualityComparer._strokeStyleEqualityComparer;
            // When all four side styles compare equal as strokes, one polygon call can fill and
            // outline the shape together; otherwise each side has to be stroked on its own.
            if (styleEqualityComparer._equalsWith(topBorderStyle, bottomBorderStyle) &&
                styleEqualityComparer._equalsWith(topBorderStyle, leftBorderStyle) &&
                styleEqualityComparer._equalsWith(topBorderStyle, rightBorderStyle))
            {
                _StyleUtility._applyStyle(render, topBorderStyle);
                render.drawPolygon(this._getFunnelXs(), this._getFunnelYs(), null, null);
            }
            else
            {
                // With differing sides, the fill is drawn with stroke width 0 so no uniform
                // outline appears under the per-side lines; the old width is put back before the
                // side styles are applied.
                var oldStrokeWidth = render.strokeWidth;
                render.strokeWidth = 0;
                render.drawPolygon(this._getFunnelXs(), this._getFunnelYs(), null, null);
                render.strokeWidth = oldStrokeWidth;
                render.beginTransform();
                _StyleUtility._applyStyle(render, topBorderStyle);
                // Each side gets its own transform scope so that its applied style does not leak
                // into the next side, and a line is drawn only for a positive stroke width, which
                // lets a side be hidden with width 0.
                if (render.strokeWidth != null)
                {
                    var topStrokeBorderWidth = render.strokeWidth;
                    if (topStrokeBorderWidth != null && topStrokeBorderWidth > 0)
                    {
                        render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getTopRight().x, this._getTopRight().y, null, null);
                    }
                }
                render.restoreTransform();
                render.beginTransform();
                _StyleUtility._applyStyle(render, bottomBorderStyle);
                if (render.strokeWidth != null)
                {
                    var bottomStrokeBorderWidth = render.strokeWidth;
                    if (bottomStrokeBorderWidth != null && bottomStrokeBorderWidth > 0)
                    {
                        render.drawLine(this._getBottomLeft().x, this._getBottomLeft().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                    }
                }

                render.restoreTransform();
                render.beginTransform();
                _StyleUtility._applyStyle(render, leftBorderStyle);
                if (render.strokeWidth != null)
                {
                    var leftStrokeBorderWidth = render.strokeWidth;
                    if (leftStrokeBorderWidth != null && leftStrokeBorderWidth > 0)
                    {
                        // The left border does not always land on the left corners: with unswapped
                        // axes it follows top-left, neck-left, bottom-left only when _reversed()
                        // differs from _isPositive(), and otherwise it follows the right corners;
                        // swapping the axes inverts that choice.
                        if (this._getSwapAxes() == false)
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                            }
                            else
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                            }
                        } else
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                            }
                            else
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                            }
                        }
                    }
                }

                render.restoreTransform();
                render.beginTransform();
                _StyleUtility._applyStyle(render, rightBorderStyle);
                if (render.strokeWidth != null)
                {
                    var rightStrokeBorderWidth = render.strokeWidth;
                    if (rightStrokeBorderWidth != null && rightStrokeBorderWidth > 0)
                    {
                        // The right border uses the exact mirror of the left-border choice, so the
                        // two side styles always land on opposite edges for any combination of
                        // swap, reverse and sign.
                        if (this._getSwapAxes() == false)
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                            }
                            else
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                            }
                        }
                        else
                        {
                            if (this._reversed() != this._isPositive())
                            {
                                render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                                render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                            }
                            else
                            {
                                render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                                render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                            }
                        }
                    }
                }
                render.restoreTransform();
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Captures this view's current geometry so the animation methods can later start from it
        /// as a from or origin cache.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _FunnelCartesianPointAnimationViewCache(this);
        }

        /// <summary>
        /// Handles three cases. Growing in from nothing (no from cache) rebuilds only the top and
        /// neck coordinates along the value axis. A funnel-to-funnel change replaces all six
        /// corners. A change from a plain cartesian point swaps in a temporary polygon. Any other
        /// pair of caches leaves the view untouched.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from == null && to != null)
            {
                if (!(to is IFunnelCartesianPointAnimationViewCache))
                {
                    return;
                }
                var toPoint = to as IFunnelCartesianPointAnimationViewCache;
                // Without swapped axes only the y values change; with swapped axes only the x
                // values change. Each call to bx.g takes the target's bottom corner on the same
                // side as its first argument and the target's top or neck corner as its second,
                // and the bottom corners themselves are not written.
                if (!this._getSwapAxes())
                {
                    this._topLeft.y = bx.g(toPoint._getBottomLeft().y, toPoint._getTopLeft().y, scale);
                    this._neckLeft.y = bx.g(toPoint._getBottomLeft().y, toPoint._getNeckLeft().y, scale);
                    this._topRight.y = bx.g(toPoint._getBottomRight().y, toPoint._getTopRight().y, scale);
                    this._neckRight.y = bx.g(toPoint._getBottomRight().y, toPoint._getNeckRight().y, scale);
                }
                else
                {
                    this._topLeft.x = bx.g(toPoint._getBottomLeft().x, toPoint._getTopLeft().x, scale);
                    this._topRight.x = bx.g(toPoint._getBottomRight().x, toPoint._getTopRight().x, scale);
                    this._neckLeft.x = bx.g(toPoint._getBottomLeft().x, toPoint._getNeckLeft().x, scale);
                    this._neckRight.x = bx.g(toPoint._getBottomRight().x, toPoint._getNeckRight().x, scale);
                }
                this._afterShapeChanged();
                return;
            }
            if (from != null && to != null)
            {
                if (from is IFunnelCartesianPointAnimationViewCache && to is IFunnelCartesianPointAnimationViewCache)
                {
                    var fromPoint = from as IFunnelCartesianPointAnimationViewCache;
                    var toPoint = to as IFunnelCartesianPointAnimationViewCache;
                    // All six corner fields are replaced with new points from bx.b, taken from the
                    // matching from and to corners at this scale, and then _afterShapeChanged is
                    // called.
                    this._topLeft = bx.b(fromPoint._getTopLeft(), toPoint._getTopLeft(), scale);
                    this._topRight = bx.b(fromPoint._getTopRight(), toPoint._getTopRight(), scale);
                    this._neckLeft = bx.b(fromPoint._getNeckLeft(), toPoint._getNeckLeft(), scale);
                    this._neckRight = bx.b(fromPoint._getNeckRight(), toPoint._getNeckRight(), scale);
                    this._bottomLeft = bx.b(fromPoint._getBottomLeft(), toPoint._getBottomLeft(), scale);
                    this._bottomRight = bx.b(fromPoint._getBottomRight(), toPoint._getBottomRight(), scale);
                    this._afterShapeChanged();
                    return;
                }
                if (from is ICartesianPointAnimationViewCache && to is ICartesianPointAnimationViewCache)
                {
                    var fromPoint = from as ICartesianPointAnimationViewCache;
                    var toPoint = to as ICartesianPointAnimationViewCache;
                    // The temporary polygon exists only for a scale from 0 up to but not including
                    // 1. At 1 or beyond, or below 0, it is dropped, so _draw falls back to this
                    // view's own corners.
                    if (scale >= 0 && scale < 1)
                    {
                        var points = _AnimationTransformationUtility._scalePoints(scale,
                                                        fromPoint._getXs(), fromPoint._getYs(),
                                                         toPoint._getXs(), toPoint._getYs());
                        this._funnelPolygon = new _PolygonGraphicsShape1(this, points[0], points[1], null);
                    }
                    else
                    {
                        this._funnelPolygon = null;
                    }
                }
            }
        }

        /// <summary>
        /// Each edge grows by its own width times (percentage - 1) times dp.d(27); for example, a
        /// top width of 100 and a percentage of 1.2 give an offset of 20 times dp.d(27). A
        /// percentage of 1 leaves the shape as cached. The reversed flag here is read from the x
        /// axis scale model, not from _reversed().
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is IFunnelCartesianPointAnimationViewCache)
            {
                var fromPoint = origin as IFunnelCartesianPointAnimationViewCache;
                var pixel = fromPoint._getTopWidth();
                var reversed = this._getCartesianPlotView()._xAxisView()._scaleModel._getReversed();
                var swapAxes = this._getSwapAxes();

                // An edge whose cached width is 0, such as the tip of a pointed funnel, is
                // skipped, so points that meet stay together instead of being pulled apart.
                if (pixel > 0)
                {
                    this.__RunWidthAnimationSerial(fromPoint, swapAxes, reversed,
                        pixel * (percentage - 1) * dp.d(27));
                }

                var neckWidth = fromPoint._getNeckWidth();
                if (neckWidth > 0)
                {
                    this.__RunNeckWidthAnimationSerial(fromPoint, swapAxes, reversed,
                        neckWidth * (percentage - 1) * dp.d(27));
                }

                var bottomWidth = fromPoint._getBottomWidth();
                if (bottomWidth > 0)
                {
                    this.__RunBottomWidthAnimationSerial(fromPoint, swapAxes, reversed,
                        bottomWidth * (percentage - 1) * dp.d(27));
                }
                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Unlike the percentage variant, every edge with a positive width gets the same offset,
        /// pixel times dp.d(27), regardless of that edge's own width.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is IFunnelCartesianPointAnimationViewCache)
            {
                var fromPoint = origin as IFunnelCartesianPointAnimationViewCache;
                var reversed = this._getCartesianPlotView()._xAxisView()._scaleModel._getReversed();
                var swapAxes = this._getSwapAxes();
                if (fromPoint._getTopWidth() > 0)
                {
                    this.__RunWidthAnimationSerial(fromPoint, swapAxes, reversed, pixel * dp.d(27));
                }

                if (fromPoint._getNeckWidth() > 0)
                {
                    this.__RunNeckWidthAnimationSerial(fromPoint, swapAxes, reversed, pixel * dp.d(27));
                }

                if (fromPoint._getBottomWidth() > 0)
                {
                    this.__RunBottomWidthAnimationSerial(fromPoint, swapAxes, reversed, pixel * dp.d(27));
                }
                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Sets the top corners from the cached corners plus or minus absOfX, moving them apart
        /// along the category axis; for example, unswapped and unreversed with x values 10 and 50
        /// and absOfX 5, they become 5 and 55. Reversing or swapping flips which side receives the
        /// minus.
        /// </summary>
        private void __RunWidthAnimationSerial(IFunnelCartesianPointAnimationViewCache fromPoint,
                                              bool swapAxes,
                                              bool reversed, double absOfX)
        {
            if (!swapAxes)
            {
                if (!reversed)
                {
                    this._topLeft.x = fromPoint._getTopLeft().x - absOfX;
                    this._topRight.x = fromPoint._getTopRight().x + absOfX;
                }
                else
                {
                    this._topLeft.x = fromPoint._getTopLeft().x + absOfX;
                    this._topRight.x = fromPoint._getTopRight().x - absOfX;
                }
            }
            else
            {
                if (!reversed)
                {
                    this._topLeft.y = fromPoint._getTopLeft().y + absOfX;
                    this._topRight.y = fromPoint._getTopRight().y - absOfX;
                }
                else
                {
                    this._topLeft.y = fromPoint._getTopLeft().y - absOfX;
                    this._topRight.y = fromPoint._getTopRight().y + absOfX;
                }
            }
        }

        /// <summary>
        /// Same rule as the top edge, applied to the neck corners only.
        /// </summary>
        private void __RunNeckWidthAnimationSerial(IFunnelCartesianPointAnimationViewCache fromPoint,
                                              bool swapAxes,
                                              bool reversed, double absOfX)
        {
            if (!swapAxes)
            {
                if (!reversed)
                {
                    this._neckLeft.x = fromPoint._getNeckLeft().x - absOfX;
                    this._neckRight.x = fromPoint._getNeckRight().x + absOfX;
                }
                else
                {
                    this._neckLeft.x = fromPoint._getNeckLeft().x + absOfX;
                    this._neckRight.x = fromPoint._getNeckRight().x - absOfX;
                }
            }
            else
            {
                if (!reversed)
                {
                    this._neckLeft.y = fromPoint._getNeckLeft().y + absOfX;
                    this._neckRight.y = fromPoint._getNeckRight().y - absOfX;
                }
                else
                {
                    this._neckLeft.y = fromPoint._getNeckLeft().y - absOfX;
                    this._neckRight.y = fromPoint._getNeckRight().y + absOfX;
                }

            }
        }

        /// <summary>
        /// Same rule as the top edge, applied to the bottom corners only.
        /// </summary>
        private void __RunBottomWidthAnimationSerial(IFunnelCartesianPointAnimationViewCache fromPoint,
                                              bool swapAxes,
                                              bool reversed, double absOfX)
        {
            if (!swapAxes)
            {
                if (!reversed)
                {
                    this._bottomLeft.x = fromPoint._getBottomLeft().x - absOfX;
                    this._bottomRight.x = fromPoint._getBottomRight().x + absOfX;
                }
                else
                {
                    this._bottomLeft.x = fromPoint._getBottomLeft().x + absOfX;
                    this._bottomRight.x = fromPoint._getBottomRight().x - absOfX;
                }
            }
            else
            {
                if (!reversed)
                {
                    this._bottomLeft.y = fromPoint._getBottomLeft().y + absOfX;
                    this._bottomRight.y = fromPoint._getBottomRight().y - absOfX;

                }
                else
                {
                    this._bottomLeft.y = fromPoint._getBottomLeft().y - absOfX;
                    this._bottomRight.y = fromPoint._getBottomRight().y + absOfX;
                }
            }
        }

        /// <summary>
        /// Uses the wider of the top and bottom edges as the base, so the ripple grows in
        /// proportion to the larger end of the funnel.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage)
        {
            var max = Math.max(this._getTopWidth(), this._getBottomWidth());
            return this._getRipplePath(max * (percentage - 1) * dp.d(27));
        }

        public IPath _getRipplePathByPixel(double pixel)
        {
            return this._getRipplePath(pixel * dp.d(27));
        }

        /// <summary>
        /// Builds a ring between the current outline and a copy of it whose corners are pushed
        /// outward by realRad. Returns null when any corner is missing. The offsets chosen depend
        /// on whether the top or bottom width is 0, on swapped axes, on whether the sign of the
        /// value differs from reversal, and on _isBaseLinePoint(), which zeroes some components.
        /// </summary>
        private IPath _getRipplePath(double realRad)
        {
            if (!this.__IsEmptyPoint())
            {
                return null;
            }
            var swapAxes = this._getSwapAxes();
            var isNegative = !this._isPositive();
            var reversed = this._reversed();
            var isBaseLinePoint = this._isBaseLinePoint();

            // The corners are cloned because __Spread changes the points it is given in place;
            // without the clones the view's own corners would move, and the ring's inner and outer
            // outlines would be the same.
            var spreadPolygon = new _FunnelPolygon(
                this._getTopLeft().clone(),
                this._getTopRight().clone(),
                this._getNeckRight().clone(),
                this._getBottomRight().clone(),
                this._getBottomLeft().clone(),
                this._getNeckLeft().clone());

            // The bottom edge has collapsed to a point. Whether the neck lies level with the top,
            // on the same value-axis coordinate, decides whether the neck is pushed along with the
            // top edge or diagonally. Every __Spread call lists its x and y offsets for left top,
            // left neck, left bottom, right top, right neck and right bottom, in that order.
            if (this._getBottomWidth() == 0)
            {
                if (swapAxes)
                {
                    if (isNegative != reversed)
                    {
                        if (this._getNeckLeft().x == this._getTopLeft().x)
                        {
                            __Spread(spreadPolygon, -realRad, realRad, -realRad, realRad,
                                isBaseLinePoint ? 0 : realRad, isBaseLinePoint ? realRad : 0,
                                -realRad, -realRad, -realRad, -realRad,
                                isBaseLinePoint ? 0 : realRad, isBaseLinePoint ? -realRad : 0);
                        }
                        else
                        {
                            __Spread(spreadPolygon, -realRad, realRad, -realRad, realRad,
                                isBaseLinePoint ? 0 : realRad, realRad,
                                -realRad, -realRad, -realRad, -realRad,
                                isBaseLinePoint ? 0 : realRad, -realRad);
                        }
                    }
                    else
                    {
                        if (this._getNeckLeft().x == this._getTopLeft().x)
                        {
                            __Spread(spreadPolygon, realRad, realRad, realRad, realRad,
                                isBaseLinePoint ? 0 : -realRad, isBaseLinePoint ? realRad : 0,
                                realRad, -realRad, realRad, -realRad,
                                isBaseLinePoint ? 0 : -realRad, isBaseLinePoint ? -realRad : 0);
                        }
                        else
                        {
                            __Spread(spreadPolygon, realRad, realRad, realRad, realRad,
                                isBaseLinePoint ? 0 : -realRad, realRad,
                                realRad, -realRad, realRad, -realRad,
                                isBaseLinePoint ? 0 : -realRad, -realRad);
                        }
                    }
                }
                else
                {
                    if (isNegative != reversed)
                    {
                        if (this._getNeckLeft().y == this._getBottomLeft().y)
                        {
                            __Spread(spreadPolygon, -realRad, realRad,
                                isBaseLinePoint ? -realRad : 0,
                                isBaseLinePoint ? 0 : -realRad,
                                isBaseLinePoint ? -realRad : 0,
                                isBaseLinePoint ? 0 : -realRad,
                                realRad, realRad,
                                isBaseLinePoint ? realRad : 0,
                                isBaseLinePoint ? 0 : realRad,
                                isBaseLinePoint ? realRad : 0,
                                isBaseLinePoint ? 0 : realRad);
                        }
                        else
                        {
                            __Spread(spreadPolygon, -realRad, realRad, -realRad, realRad, -realRad,
                                isBaseLinePoint ? 0 : -realRad,
                                realRad, realRad, realRad, realRad, realRad,
                                isBaseLinePoint ? 0 : -realRad);
                        }
                    }
                    else
                    {
                        if (this._getNeckLeft().y == this._getBottomLeft().y)
                        {
                            __Spread(spreadPolygon, -realRad, -realRad,
                                isBaseLinePoint ? -realRad : 0,
                                isBaseLinePoint ? 0 : realRad,
                                isBaseLinePoint ? -realRad : 0,
                                isBaseLinePoint ? 0 : realRad,
                                realRad, -realRad,
                                isBaseLinePoint ? realRad : 0,
                                isBaseLinePoint ? 0 : realRad,
                                isBaseLinePoint ? realRad : 0,
                                isBaseLinePoint ? 0 : realRad);
                        }
                        else
                        {
                            __Spread(spreadPolygon, -realRad, -realRad, -realRad, -realRad, -realRad,
                                isBaseLinePoint ? 0 : realRad,
                                realRad, -realRad, realRad, -realRad, realRad,
                                isBaseLinePoint ? 0 : realRad);
                        }
                    }
                }
            }
            else if (this._getTopWidth() == 0)
            {
                // The top edge has collapsed to a point: the top offsets leave the category-axis
                // component at 0, so both top corners move only along the value axis and stay
                // together.
                if (swapAxes)
                {
                    if (isNegative != reversed)
                    {
                        if (this._getNeckLeft().x == this._getTopLeft().x)
                        {
                            __Spread(spreadPolygon, -realRad, 0, -realRad, 0,
                                isBaseLinePoint ? 0 : realRad, realRad,
                                -realRad, 0, -realRad, 0,
                                isBaseLinePoint ? 0 : realRad, -realRad);
                        }
                        else
                        {
                            __Spread(spreadPolygon, -realRad, 0, -realRad, realRad,
                                isBaseLinePoint ? 0 : realRad, realRad,
                                -realRad, 0, -realRad, -realRad,
                                isBaseLinePoint ? 0 : realRad, -realRad);
                        }
                    }
                    else
                    {
                        if (this._getNeckLeft().x == this._getTopLeft().x)
                        {
                            __Spread(spreadPolygon, realRad, 0, realRad, 0,
                                isBaseLinePoint ? 0 : -realRad, realRad,
                                realRad, 0, realRad, 0,
                                isBaseLinePoint ? 0 : -realRad, -realRad);
                        }
                        else
                        {
                            __Spread(spreadPolygon, realRad, 0, realRad, realRad,
                                isBaseLinePoint ? 0 : -realRad, realRad,
                                realRad, 0, realRad, -realRad,
                                isBaseLinePoint ? 0 : -realRad, -realRad);
                        }
                    }
                }
                else
                {
                    if (isNegative != reversed)
                    {
                        if (this._getNeckLeft().y == this._getTopLeft().y)
                        {
                            __Spread(spreadPolygon, 0, realRad, 0, realRad, -realRad,
                                isBaseLinePoint ? 0 : -realRad,
                                0, realRad, 0, realRad, realRad,
                                isBaseLinePoint ? 0 : -realRad);
                        }
                        else
                        {
                            __Spread(spreadPolygon, 0, realRad, -realRad, realRad, -realRad,
                                isBaseLinePoint ? 0 : -realRad,
                                0, realRad, realRad, realRad, realRad,
                                isBaseLinePoint ? 0 : -realRad);
                        }
                    }
                    else
                    {
                        if (this._getNeckLeft().y == this._getTopLeft().y)
                        {
                            __Spread(spreadPolygon, 0, -realRad, 0, -realRad, -realRad,
                                isBaseLinePoint ? 0 : realRad,
                                0, -realRad, 0, -realRad, realRad,
                                isBaseLinePoint ? 0 : realRad);
                        }
                        else
                        {
                            __Spread(spreadPolygon, 0, -realRad, -realRad, -realRad, -realRad,
                                isBaseLinePoint ? 0 : realRad,
                                0, -realRad, realRad, -realRad, realRad,
                                isBaseLinePoint ? 0 : realRad);
                        }
                    }
                }
            }
            else
            {
                // Both ends have width, so each corner is pushed outward along both axes, and only
                // _isBaseLinePoint() removes the push on the bottom corners along the value axis.
                if (swapAxes)
                {
                    if (isNegative != reversed)
                    {
                        __Spread(spreadPolygon, -realRad, realRad, -realRad, realRad,
                            isBaseLinePoint ? 0 : realRad, realRad,
                            -realRad, -realRad, -realRad, -realRad,
                            isBaseLinePoint ? 0 : realRad, -realRad);
                    }
                    else
                    {
                        __Spread(spreadPolygon, realRad, realRad, realRad, realRad,
                            isBaseLinePoint ? 0 : -realRad, realRad,
                            realRad, -realRad, realRad, -realRad,
                            isBaseLinePoint ? 0 : -realRad, -realRad);
                    }
                }
                else
                {
                    if (isNegative != reversed)
                    {
                        __Spread(spreadPolygon, -realRad, realRad, -realRad, realRad, -realRad,
                            isBaseLinePoint ? 0 : -realRad,
                            realRad, realRad, realRad, realRad, realRad,
                            isBaseLinePoint ? 0 : -realRad);
                    }
                    else
                    {
                        __Spread(spreadPolygon, -realRad, -realRad, -realRad, -realRad, -realRad,
                            isBaseLinePoint ? 0 : realRad,
                            realRad, -realRad, realRad, -realRad, realRad,
                            isBaseLinePoint ? 0 : realRad);
                    }
                }
            }
            // The inner outline is built from the live corner points and the outer one from the
            // spread clones, so the ring's inner edge follows the drawn funnel exactly.
            return _AnimationPathUtility._buildFunnelRingWithBorderRadius(new _FunnelPolygon(
                 this._getTopLeft(),
                 this._getTopRight(),
                 this._getNeckRight(),
                 this._getBottomRight(),
                 this._getBottomLeft(),
                 this._getNeckLeft()), spreadPolygon);
        }

        /// <summary>
        /// Adds each offset pair to the matching corner of the given polygon in place; it returns
        /// nothing, and the caller keeps using the same polygon object.
        /// </summary>
        private void __Spread(_FunnelPolygon path,
                        double lt_x, double lt_y,
                        double ln_x, double ln_y,
                        double lb_x, double lb_y,
                        double rt_x, double rt_y,
                        double rn_x, double rn_y,
                        double rb_x, double rb_y)
        {
            path.leftTop.x += lt_x;
            path.leftTop.y += lt_y;
            path.leftNeck.x += ln_x;
            path.leftNeck.y += ln_y;
            path.leftBottom.x += lb_x;
            path.leftBottom.y += lb_y;
            path.rightTop.x += rt_x;
            path.rightTop.y += rt_y;
            path.rightNeck.x += rn_x;
            path.rightNeck.y += rn_y;
            path.rightBottom.x += rb_x;
            path.rightBottom.y += rb_y;

        }
        /// <summary>
        /// Hit and shape queries use the six-corner polygon once all corners exist; before that,
        /// the base bar shape is returned.
        /// </summary>
        public override IShape _shape()
        {
            if (this.__IsEmptyPoint())
            {
                return new _PolygonShape(this._getFunnelPoints());
            }
            return base._shape();
        }

        /// <summary>
        /// The adorner offset keys accept strings, which are parsed into numbers, or other values,
        /// which are converted; null clears the override so _getXOffset and _getYOffset fall back
        /// to the group's offset. Any other property is passed to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == jm.property_adornerXOffset)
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
            else if (property == jm.property_adornerYOffset)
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
        /// Per-point overrides of the group offsets, read during layout: xOffset is a fraction of
        /// the shape width and yOffset is used as it is.
        /// </summary>
        public double? xOffset { get; set; }

        public double? yOffset { get; set; }
        #endregion

        /// <summary>
        /// Draws through _getGraphicsShape, so a running cartesian-to-funnel animation paints its
        /// temporary polygon in place of the funnel.
        /// </summary>
        override public void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// Collects up to five quadrangle style options and merges them into a new option in a
        /// fixed order: default, selected, API-selected, unselected, hover. Returns null when none
        /// exists, so callers can skip the merge.
        /// </summary>
        public IQuadrangleStyleOption _getQuadrangleStyle(IRenderContext context)
        {
            var dataPointStyleOption = this._getDataPointStyleOption();
            IQuadrangleStyleOption defaultQuadrangleStyle = dataPointStyleOption == null ? null : dataPointStyleOption.quadrangleStyle;
            IQuadrangleStyleOption selectedQuadrangleStyle = null;
            IQuadrangleStyleOption apiSelectedQuadrangleStyle = null;
            IQuadrangleStyleOption unselectedQuadrangleStyle = null;
            IQuadrangleStyleOption hoverQuadrangleStyle = null;
            // Selected and unselected styles apply only when something in the plot area is
            // selected, and only one of the two branches runs for a given point; the API-selected
            // style comes from the render context and is used only for a selected point.
            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    var selectedStyleOption = this._getSelectedStyleOption();
                    selectedQuadrangleStyle = selectedStyleOption == null ? null : selectedStyleOption.quadrangleStyle;
                    var apiSelectedStyle = context.apiSelectedStyle;
                    if (apiSelectedStyle != null && apiSelectedStyle.quadrangleStyle != null)
                    {
                        apiSelectedQuadrangleStyle = apiSelectedStyle.quadrangleStyle;
                    }
                }
                else
                {
                    var unselectedStyleOption = this._getUnselectedStyleOption();
                    unselectedQuadrangleStyle = unselectedStyleOption == null ? null : unselectedStyleOption.quadrangleStyle;
                }
            }

            // The hover style comes from the plot's configuration rather than from this data
            // point, so it is the same for every hovered point in the plot.
            if (this._isHover())
            {
                var hoverStyle = this._getPlotDefinition()._plotConfigOption.hoverStyle;
                if (hoverStyle != null && hoverStyle.quadrangleStyle != null)
                {
                    hoverQuadrangleStyle = hoverStyle.quadrangleStyle;
                }
            }

            if (defaultQuadrangleStyle != null ||
                selectedQuadrangleStyle != null ||
                apiSelectedQuadrangleStyle != null ||
                unselectedQuadrangleStyle != null ||
                hoverQuadrangleStyle != null)
            {
                // The merge starts from an empty option each time, so the options it reads are not
                // changed by the merge.
                var result = new _QuadrangleStyleOption(null, null);
                _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, defaultQuadrangleStyle);
                _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, selectedQuadrangleStyle);
                _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, apiSelectedQuadrangleStyle);
                _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, unselectedQuadrangleStyle);
                _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, hoverQuadrangleStyle);
                return result;
            }
            return null;
        }

        #region _createAdornerLocations
        /// <summary>
        /// Adorner handles go on the distinct corners only; when there is no neck, or an edge has
        /// width 0, several corners coincide and the equality check keeps just one handle for each
        /// location.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var adornerLocations = new List<IPoint>();
            foreach (var point in this._getFunnelPoints())
            {
                if (!adornerLocations.some((a) => _PointEqualityComparer._pointEqualityComparer._equalsWith(a, point)))
                {
                    adornerLocations.push(point);
                }
            }
            return adornerLocations;
        }
        #endregion

        /// <summary>
        /// Fallback width used when the plot view gives no cluster width: the larger of the bottom
        /// and top bar settings.
        /// </summary>
        protected override double _getBarWidth()
        {
            var barView = this._getPlotView() as IBarCartesianPlotView;
            return Math.max(barView._barBottom(), barView._barTop());
        }

        /// <summary>
        /// Runs the base layout, then rebuilds the six corners only when all four domain bounds are
        /// present and not NaN; otherwise the point is hidden and the old corners are kept.
        /// _afterShapeChanged runs in both cases.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            IDataDomain xDataDomain = this._getXDomainValues(null);
            IDataDomain yDataDomain = this._getYDomainValues();
            if (xDataDomain._min != null &&
                xDataDomain._max != null &&
                yDataDomain._min != null &&
                yDataDomain._max != null &&
                !isNaN(xDataDomain._min) &&
                !isNaN(xDataDomain._max) &&
                !isNaN(yDataDomain._min) &&
                !isNaN(yDataDomain._max))
            {
                var xMin = _Utility._toNonNullNumber(xDataDomain._min, 0);
                var xMax = _Utility._toNonNullNumber(xDataDomain._max, 0);
                // The point's X position is set to xMin plus the x-domain span divided by
                // dp.d(24).
                this._setXPos(xMin + (xMax - xMin) / dp.d(24));

                var groupView = this._getCartesianGroupView();
                var plotView = this._getPlotView() as IBarCartesianPlotView;
                var xAxisView = groupView._xAxisView();
                var yAxisView = groupView._yAxisView();
                // A cluster width that is NaN or null is replaced by _getBarWidth(), so the ratio
                // divisions below always have a value to divide by.
                var barWidth = plotView.__getClusterWidth(this._owner._getCartesianSeriesDataModel());
                if (isNaN(barWidth) || barWidth == null)
                {
                    barWidth = this._getBarWidth();
                }
                // The neck sits neckHeight of the way up the y domain; for example, a domain from
                // 0 to 100 with neckHeight 0.4 puts the neck at 40.
                var neckValue = ((yDataDomain._max - yDataDomain._min) * plotView._neckHeight() + yDataDomain._min).Value;
                // The top and bottom widths are turned into fractions of the bar width and used as
                // x-domain ratios; for example, barTop 60 and barBottom 20 with a bar width of 80
                // give 0.75 and 0.25.
                var topRatio = (plotView._barTop() / barWidth).Value;
                var bottomRatio = (plotView._barBottom() / barWidth).Value;
                var topDataDomainX = this._getXDomainValues(topRatio);
                var bottomDataDomainX = this._getXDomainValues(bottomRatio);
                // When stacked, the neck is measured from the baseline toward the largest stacked
                // value (or the smallest, for a descending domain), so every segment of the stack
                // shares one funnel outline and each point's edges follow that shared taper.
                if (groupView._isStack())
                {
                    var baseLineValue = plotView._getBaseLineValue();
                    var stackedValues = plotView._getStackedValueByPoint(this);
                    var stackValue = yDataDomain._max >= yDataDomain._min ?
                        Math.max(stackedValues.toArray()) :
                        Math.min(stackedValues.toArray());
                    neckValue = (stackValue - baseLineValue) * plotView._neckHeight() + baseLineValue;
                    var topLength = _Utility._toNonNullNumber(topDataDomainX._max, 0) - _Utility._toNonNullNumber(topDataDomainX._min, 0);
                    var bottomLength = _Utility._toNonNullNumber(bottomDataDomainX._max, 0) - _Utility._toNonNullNumber(bottomDataDomainX._min, 0);
                    // Change in data width between the top and bottom lengths, scaled by dp.d(27),
                    // per unit of value between the neck and the stack total; the edge widths
                    // below are derived from it.
                    var lengthRatio = (topLength - bottomLength) * dp.d(27) / (stackValue - neckValue);

                    var yMaxValue = yDataDomain._max;
                    // A top edge that falls between the neck and the stack total lies in the
                    // tapering part, so its width is worked out from its distance above the neck
                    // and divided by the larger of the two lengths to give a ratio.
                    if (Math.abs(yMaxValue) > Math.abs(neckValue) &&
                        Math.abs(yMaxValue) < Math.abs(stackValue))
                    {
                        if (topLength > bottomLength)
                        {
                            topDataDomainX = this._getXDomainValues(((yMaxValue - neckValue) * lengthRatio * 2 + bottomLength) / topLength);
                        }
                        else
                        {
                            topDataDomainX = this._getXDomainValues(((yMaxValue - neckValue) * lengthRatio * 2 + bottomLength) / bottomLength);
                        }
                    }
                    else if (Math.abs(yMaxValue) <= Math.abs(neckValue))
                    {
                        // A top edge at or below the neck lies in the straight part and takes the
                        // bottom width; a top edge at or beyond the stack total keeps the full top
                        // ratio.
                        topDataDomainX = this._getXDomainValues(bottomRatio);
                    }

                    // The bottom edge is only recalculated when it lies in the tapering part;
                    // otherwise it keeps the bottom ratio.
                    var yMinValue = yDataDomain._min;
                    if (Math.abs(yMinValue) > Math.abs(neckValue) &&
                        Math.abs(yMinValue) < Math.abs(stackValue))
                    {
                        if (topLength > bottomLength)
                        {
                            bottomDataDomainX = this._getXDomainValues(((yMinValue - neckValue) * lengthRatio * 2 + bottomLength) / topLength);
                        }
                        else
                        {
                            bottomDataDomainX = this._getXDomainValues(((yMinValue - neckValue) * lengthRatio * 2 + bottomLength) / bottomLength);
                        }
                    }
                }
                // Min and max are taken before scaling so the left corner comes from the smaller
                // data value even when a domain's bounds come back in reverse order.
                var topLeftX = xAxisView._scaleModel._value(Math.min(topDataDomainX._max, topDataDomainX._min)).Value;
                var topRightX = xAxisView._scaleModel._value(Math.max(topDataDomainX._max, topDataDomainX._min)).Value;
                var bottomLeftX = xAxisView._scaleModel._value(Math.min(bottomDataDomainX._max, bottomDataDomainX._min)).Value;
                var bottomRightX = xAxisView._scaleModel._value(Math.max(bottomDataDomainX._max, bottomDataDomainX._min)).Value;
                // The y values are scaled to pixels here, where the value axis scale model applies
                // its own direction.
                var topY = yAxisView._scaleModel._value(yDataDomain._max).Value;
                var bottomY = yAxisView._scaleModel._value(yDataDomain._min).Value;
                var neckY = yAxisView._scaleModel._value(neckValue).Value;

                // The neck counts only when it lies strictly inside the y domain; at either end,
                // the neck corners are set equal to the top corners below, which collapses the
                // outline to a plain quadrilateral.
                var hasNeck = neckValue > Math.min(yDataDomain._min, yDataDomain._max) &&
                    neckValue < Math.max(yDataDomain._min, yDataDomain._max);
                // The horizontal offset is measured against the wider end, as set in the plot's
                // top and bottom settings, so an offset fraction moves the shape by a share of its
                // largest width.
                var shapeWidth = plotView._barBottom() > plotView._barTop()
                    ? bottomRightX - bottomLeftX
                    : topRightX - topLeftX;
                // For example, an xOffset of 0.1 and a shape width of 200 shift every corner by 20
                // along the category axis, while yOffset is added as it stands.
                var groupXOffset = _getXOffset(groupView, shapeWidth);
                var groupYOffset = _getYOffset(groupView);

                // With swapped axes, each point is built with the value-axis pixel as x and the
                // category pixel as y, so the funnel lies on its side.
                var topLeft = this._getSwapAxes() ?
                        DrawingFactory.buildPoint(topY + groupYOffset, topLeftX + groupXOffset) :
                        DrawingFactory.buildPoint(topLeftX + groupXOffset, topY + groupYOffset);

                var topRight = this._getSwapAxes() ?
                    DrawingFactory.buildPoint(topY + groupYOffset, topRightX + groupXOffset) :
                    DrawingFactory.buildPoint(topRightX + groupXOffset, topY + groupYOffset);

                // The neck corners take the bottom x values, so the outline tapers from the top to
                // the neck and then runs straight down to the bottom.
                var neckLeft = this._getSwapAxes() ?
                    DrawingFactory.buildPoint(neckY + groupYOffset, bottomLeftX + groupXOffset) :
                    DrawingFactory.buildPoint(bottomLeftX + groupXOffset, neckY + groupYOffset);

                var neckRight = this._getSwapAxes() ?
                    DrawingFactory.buildPoint(neckY + groupYOffset, bottomRightX + groupXOffset) :
                    DrawingFactory.buildPoint(bottomRightX + groupXOffset, neckY + groupYOffset);

                var bottomLeft = this._getSwapAxes() ?
                    DrawingFactory.buildPoint(bottomY + groupYOffset, bottomLeftX + groupXOffset) :
                    DrawingFactory.buildPoint(bottomLeftX + groupXOffset, bottomY + groupYOffset);


                var bottomRight = this._getSwapAxes() ?
                    DrawingFactory.buildPoint(bottomY + groupYOffset, bottomRightX + groupXOffset) :
                    DrawingFactory.buildPoint(bottomRightX + groupXOffset, bottomY + groupYOffset);

                this._topLeft = topLeft;
                this._topRight = topRight;
                this._neckLeft = hasNeck ? neckLeft : topLeft;
                this._neckRight = hasNeck ? neckRight : topRight;
                this._bottomLeft = bottomLeft;
                this._bottomRight = bottomRight;
                // _refresh copies the outline into the base view's x and y lists, and the view is
                // then registered with the plot's visual views and marked visible.
                this._refresh();
                groupView._getCartesianPlotView()._visualViews.push(this);
                this._visible = true;
            }
            else
            {
                this._visible = false;
            }
            this._afterShapeChanged();
        }

        /// <summary>
        /// Pushes the current corner outline into the base point view's stored coordinates; it must
        /// run after the corner fields change for the base class to see the new shape.
        /// </summary>
        protected void _refresh()
        {
            this._setXs(this._getFunnelXs());
            this._setYs(this._getFunnelYs());
        }

        #region ILegendView
        /// <summary>
        /// The legend background is laid out by the shared cartesian point background policy, not
        /// from the funnel outline.
        /// </summary>
        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }
        #endregion

        #region layout
        /// <summary>
        /// A per-point xOffset takes priority over the group's offset; a null or NaN value gives 0,
        /// and the result is a fraction of the width passed in.
        /// </summary>
        protected double _getXOffset(ICartesianGroupView groupView, double width)
        {
            var xOffset = this.xOffset != null ? this.xOffset : groupView._getXOffset();
            var pos = xOffset != null && !isNaN(xOffset) ? xOffset.Value : 0;
            return pos * width;
        }
        /// <summary>
        /// Same priority and NaN handling as the x offset, but the value is returned without
        /// scaling.
        /// </summary>
        protected double _getYOffset(ICartesianGroupView groupView)
        {
            var yOffset = this.yOffset != null ? this.yOffset : groupView._getYOffset();
            var pos = yOffset != null && !isNaN(yOffset) ? yOffset.Value : 0;
            return pos;
        }
        #endregion
        /// <summary>
        /// Attachments are handled by a single rectangle-based agent for this point.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[] { new _FunnelPointViewRectangleAttachmentAgent(this) });
        }

        /// <summary>
        /// No data label view is created when the point has no data label, and null is returned in
        /// that case.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabel = this._dataLabel();
            if (dataLabel != null)
            {
                return new _FunnelPointDataLabelView<_FunnelPointView<TDefinition, TOwnerView, TData>, IPlotConfigTextOption>(this, dataLabel, option);
            }
            return null!;
        }

        /// <summary>
        /// The box spans the extremes of the six corners; for example, x values from 10 to 90 and y
        /// values from 20 to 60 give a box at (10, 20) of size 80 by 40. Null is returned while the
        /// outline is empty.
        /// </summary>
        public override IRectangle _getBoundingRectangle()
        {
            var xList = this._getFunnelXs();
            var yList = this._getFunnelYs();
            if (xList.Count <= 0)
            {
                return null!;
            }
            if (yList.Count <= 0)
            {
                return null!;
            }
            var x = Math.min(xList.toArray());
            var y = Math.min(yList.toArray());
            var width = Math.max(xList.toArray()) - x;
            var height = Math.max(yList.toArray()) - y;
            return DrawingFactory.buildRectangle(x, y, width, height);
        }

        /// <summary>
        /// Falls back to an empty rectangle instead of null, so outline callers always get a
        /// rectangle.
        /// </summary>
        public override IRectangle _getOutlineRectangle()
        {
            var boundingRectangle = this._getBoundingRectangle();
            if (boundingRectangle == null)
            {
                return _DrawingUtility._buildEmptyRectangle();
            }
            return boundingRectangle;
        }

        /// <summary>
        /// Hit-testing uses the funnel polygon in its paired x and y order rather than the bounding
        /// box, so a point in the cut-away corners beside a narrow end is not treated as inside.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            return _GraphicsUtility.IsPointInPolygon2(DrawingFactory.buildPoint(x, y), this._getFunnelXs(), this._getFunnelYs());
        }
    }
}
