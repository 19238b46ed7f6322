/*
 * Models one data point of a cartesian funnel series as a six-vertex polygon made of a top edge, a
 * neck and a bottom edge. _layoutContent maps the point's x and y domains through the axis scale
 * models into six pixel vertices. Every geometry query (outline points, edge widths, hit test,
 * shape, adorners, bounding box) reads those vertices. Drawing layers a base style, the point's
 * external style and a quadrangle style built from layout, selection and hover options, then
 * strokes the outline once or each border separately. Animation methods overwrite the vertices in
 * place from animation caches, or install a temporary polygon that _draw uses instead; until
 * layout runs the vertices are null and every geometry query returns empty, zero or null.
 */
namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// A bar-style cartesian point whose drawn shape is the funnel polygon rather than a rectangle;
    /// the base class supplies the data, axis orientation flags (_isSwapedAxes, _reversed,
    /// _isPositive) and the _setXs/_setYs storage that _refresh fills.
    /// </summary>
    public class _FunnelCartesianPointView : _BaseBarCartesianPointView<ICartesianPointData>, IFunnelCartesianPointView {
        public _FunnelCartesianPointView(ICartesianSeriesView ownreView, ICartesianPointData data, int index, IPointStyleBuilder pointStyleBuilder) : base(ownreView, data, index, pointStyleBuilder) {

        }

        /// <summary>
        /// Set only by _runUpdateAnimation when morphing between two generic (non-funnel) cartesian
        /// caches with scale in [0, 1); reset to null at the end of such a morph so the view goes
        /// back to drawing its own funnel.
        /// </summary>
        private IPolygonGraphicsShape1 _graphicsShape;

        public IGraphicsShape1 _getGraphicsShape() {

            // While a morph polygon exists it is drawn instead of the funnel; otherwise the view
            // itself is the graphics shape and _drawShape below runs.
            return this._graphicsShape != null ? (IGraphicsShape1)this._graphicsShape : this;
        }

        /// <summary>
        /// The six vertices in pixel coordinates, assigned together in _layoutContent and changed
        /// in place by the animation methods; when layout finds no neck, the neck fields refer to
        /// the same point objects as the top fields.
        /// </summary>
        protected IPoint _topLeft;
        protected IPoint _topRight;
        protected IPoint _neckLeft;
        protected IPoint _neckRight;
        protected IPoint _bottomLeft;
        protected IPoint _bottomRight;

        public IPoint _getTopLeft() {
            return this._topLeft;
        }

        public IPoint _getTopRight() {
            return this._topRight;
        }

        public IPoint _getNeckLeft() {
            return this._neckLeft;
        }

        public IPoint _getNeckRight() {
            return this._neckRight;
        }

        public IPoint _getBottomLeft() {
            return this._bottomLeft;
        }

        public IPoint _getBottomRight() {
            return this._bottomRight;
        }

        /// <summary>
        /// Vertex order walks the outline top-left, top-right, neck-right, bottom-right,
        /// bottom-left, neck-left; drawing, hit testing, _shape and _refresh all depend on this
        /// order, and the list is empty unless all six vertices exist.
        /// </summary>
        public System.Collections.Generic.List<IPoint> _getFunnelPoints() {
            if (this._hasFunnelPoints()) {
                return new System.Collections.Generic.List<IPoint> { this._getTopLeft(), this._getTopRight(), this._getNeckRight(), this._getBottomRight(), this._getBottomLeft(), this._getNeckLeft() };
            } else {
                return new System.Collections.Generic.List<IPoint>();
            }
        }

        /// <summary>
        /// Builds a new list on every call by projecting _getFunnelPoints, so it is empty exactly
        /// when the funnel points are missing; _getFunnelYs does the same for y.
        /// </summary>
        public System.Collections.Generic.List<double> _getFunnelXs() {
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.map(this._getFunnelPoints(), x => x.x);
        }

        public System.Collections.Generic.List<double> _getFunnelYs() {
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.map(this._getFunnelPoints(), x => x.y);
        }

        /// <summary>
        /// Length of the top edge as measured by _ShapeUtil.DisPointToPoint, 0 before layout; a
        /// zero result also marks a pointed top, which _getRipplePath handles as a separate case.
        /// </summary>
        public double _getTopWidth() {
            if (!this._hasFunnelPoints()) {
                return 0;
            } else {
                return _ShapeUtil.DisPointToPoint(this._getTopLeft(), this._getTopRight());
            }
        }

        public double _getNeckWidth() {
            if (!this._hasFunnelPoints()) {
                return 0;
            } else {
                return _ShapeUtil.DisPointToPoint(this._getNeckLeft(), this._getNeckRight());
            }
        }

        public double _getBottomWidth() {
            if (!this._hasFunnelPoints()) {
                return 0;
            } else {
                return _ShapeUtil.DisPointToPoint(this._getBottomLeft(), this._getBottomRight());
            }
        }

        /// <summary>
        /// All six vertices must be non-null; a partly assigned set counts as no funnel at all.
        /// </summary>
        private bool _hasFunnelPoints() {
            return this._getTopLeft() != null && this._getTopRight() != null && this._getNeckLeft() != null && this._getNeckRight() != null && this._getBottomLeft() != null && this._getBottomRight() != null;
        }

        /// <summary>
        /// Layers are applied in a fixed order: the base calculated style, then the data point's
        /// external style, then the merged quadrangle style option from _getQuadrangleStyle, which
        /// may be null.
        /// </summary>
        public IStyle _getStyle(IRenderContext context) {
            var style = this._calculateStyle(context);

            this._applyDataPointExternalStyle(style);
            _OptionUtility._applyStyleOption(style, this._getQuadrangleStyle(context));

            return style;
        }

        /// <summary>
        /// Starts from the full point style and applies the quadrangle style's topBorder option on
        /// top; with no quadrangle style the result equals _getStyle. The bottom, left and right
        /// variants below follow the same pattern with their own border option, and each call
        /// recomputes both styles.
        /// </summary>
        public IStyle _getTopBorderStyle(IRenderContext context) {
            var style = this._getStyle(context);
            var quadrangleStyle = this._getQuadrangleStyle(context);

            if (quadrangleStyle != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyle.topBorder);
            }

            return style;
        }

        public IStyle _getBottomBorderStyle(IRenderContext context) {
            var style = this._getStyle(context);
            var quadrangleStyle = this._getQuadrangleStyle(context);

            if (quadrangleStyle != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyle.bottomBorder);
            }

            return style;
        }

        public IStyle _getLeftBorderStyle(IRenderContext context) {
            var style = this._getStyle(context);
            var quadrangleStyle = this._getQuadrangleStyle(context);

            if (quadrangleStyle != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyle.leftBorder);
            }

            return style;
        }
        
        public IStyle _getRightBorderStyle(IRenderContext context) {
            var style = this._getStyle(context);
            var quadrangleStyle = this._getQuadrangleStyle(context);

            if (quadrangleStyle != null) {
                _OptionUtility._applyStyleOption(style, quadrangleStyle.rightBorder);
            }

            return style;
        }

        /// <summary>
        /// Fills the funnel polygon and strokes its borders; the left and right borders are chosen
        /// by orientation, while the top and bottom borders always use the top and bottom edges.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context) {
            // Before layout, or with any vertex missing, there is nothing to draw.
            if (this._getFunnelPoints().Count <= 0) {
                return;
            }

            // The outer transform scope brackets every render state change in this method so the
            // render is restored by the final restoreTransform.
            render.beginTransform();
            var strokeStyleEqualityComparer = _StrokeStyleEqualityComparer._strokeStyleEqualityComparer;
            var beforeTopBorderStyle = this._getTopBorderStyle(context);
            var currentBottomBorderStyle = this._getBottomBorderStyle(context);
            var currentLeftBorderStyle = this._getLeftBorderStyle(context);
            var currentRightBorderStyle = this._getRightBorderStyle(context);

            // The render is cleared and then given the fill style before any border style is
            // chosen, so fill settings do not leak in from earlier drawing.
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));

            // All three other borders are compared against the top border using only stroke
            // attributes; when they match, one polygon call both fills and strokes the whole
            // outline with the top border's stroke.
            if (strokeStyleEqualityComparer._equalsWith(beforeTopBorderStyle, currentBottomBorderStyle) && strokeStyleEqualityComparer._equalsWith(beforeTopBorderStyle, currentLeftBorderStyle) && strokeStyleEqualityComparer._equalsWith(beforeTopBorderStyle, currentRightBorderStyle)) {
                _StyleUtility._applyStyle(render, beforeTopBorderStyle);

                render.drawPolygon(this._getFunnelXs(), this._getFunnelYs(), null, null);
            } else {
                // Borders differ, so the polygon is filled with stroke width 0 (no outline), the
                // width is put back, and each border is then stroked in its own transform scope so
                // one border's style cannot affect the next.
                var strokeWidth = render.strokeWidth;

                render.strokeWidth = 0;
                render.drawPolygon(this._getFunnelXs(), this._getFunnelYs(), null, null);
                render.strokeWidth = strokeWidth;

                render.beginTransform();
                _StyleUtility._applyStyle(render, beforeTopBorderStyle);

                // A border whose style resolves to stroke width 0 is skipped entirely; the same
                // check guards each of the other three borders.
                if (render.strokeWidth > 0) {
                    render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getTopRight().x, this._getTopRight().y, null, null);
                }

                render.restoreTransform();
                render.beginTransform();
                _StyleUtility._applyStyle(render, currentBottomBorderStyle);

                if (render.strokeWidth > 0) {
                    render.drawLine(this._getBottomLeft().x, this._getBottomLeft().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                }

                render.restoreTransform();
                render.beginTransform();
                _StyleUtility._applyStyle(render, currentLeftBorderStyle);

                if (render.strokeWidth > 0) {
                    // The "left" border follows the point's orientation rather than the vertex
                    // names: without swapped axes it goes along the left vertices when _reversed()
                    // differs from _isPositive(), otherwise along the right vertices, and swapped
                    // axes invert that choice.
                    if (!this._isSwapedAxes()) {
                        if (this._reversed() != this._isPositive()) {
                            render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                            render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                        } else {
                            render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                            render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                        }
                    } else {
                        if (this._reversed() != this._isPositive()) {
                            render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                            render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                        } else {
                            render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                            render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                        }
                    }
                }

                render.restoreTransform();
                render.beginTransform();
                _StyleUtility._applyStyle(render, currentRightBorderStyle);

                if (render.strokeWidth > 0) {
                    // The right border always uses the opposite side from the one chosen for the
                    // left border under the same flags.
                    if (!this._isSwapedAxes()) {
                        if (this._reversed() != this._isPositive()) {
                            render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                            render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                        } else {
                            render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                            render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                        }
                    } else {
                        if (this._reversed() != this._isPositive()) {
                            render.drawLine(this._getTopLeft().x, this._getTopLeft().y, this._getNeckLeft().x, this._getNeckLeft().y, null, null);
                            render.drawLine(this._getNeckLeft().x, this._getNeckLeft().y, this._getBottomLeft().x, this._getBottomLeft().y, null, null);
                        } else {
                            render.drawLine(this._getTopRight().x, this._getTopRight().y, this._getNeckRight().x, this._getNeckRight().y, null, null);
                            render.drawLine(this._getNeckRight().x, this._getNeckRight().y, this._getBottomRight().x, this._getBottomRight().y, null, null);
                        }
                    }
                }

                render.restoreTransform();
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Snapshot of this view's geometry for later animation steps; the from/to caches passed to
        /// the methods below come from such snapshots.
        /// </summary>
        public IAnimationViewCache _getCache() {
            return new _FunnelCartesianPointAnimationViewCache(this);
        }

        /// <summary>
        /// Handles three cases: appearing with no previous state, morphing between two funnel
        /// snapshots, and morphing between generic cartesian snapshots; any other combination
        /// leaves the view unchanged.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale) {
            // Appearing: along the value axis (y normally, x when axes are swapped) the top and
            // neck vertices are interpolated from the target bottom edge toward their target
            // positions, so the funnel grows out of its bottom edge; the bottom vertices and the
            // other coordinate keep their layout values.
            if (from == null && to != null && to is IFunnelCartesianPointAnimationViewCache) {
                var topAndBottomRadiusAndBorderWidthViewCache = to as IFunnelCartesianPointAnimationViewCache;

                if (!this._isSwapedAxes()) {
                    this._topLeft.y = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomLeft().y, topAndBottomRadiusAndBorderWidthViewCache._getTopLeft().y, scale);
                    this._neckLeft.y = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomLeft().y, topAndBottomRadiusAndBorderWidthViewCache._getNeckLeft().y, scale);
                    this._neckRight.y = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomRight().y, topAndBottomRadiusAndBorderWidthViewCache._getNeckRight().y, scale);
                    this._topRight.y = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomRight().y, topAndBottomRadiusAndBorderWidthViewCache._getTopRight().y, scale);
                } else {
                    this._topLeft.x = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomLeft().x, topAndBottomRadiusAndBorderWidthViewCache._getTopLeft().x, scale);
                    this._neckLeft.x = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomLeft().x, topAndBottomRadiusAndBorderWidthViewCache._getNeckLeft().x, scale);
                    this._topRight.x = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomRight().x, topAndBottomRadiusAndBorderWidthViewCache._getTopRight().x, scale);
                    this._neckRight.x = _AnimationInterpolationUtility._interpolateValue(topAndBottomRadiusAndBorderWidthViewCache._getBottomRight().x, topAndBottomRadiusAndBorderWidthViewCache._getNeckRight().x, scale);
                }

                // Called after every in-place vertex change, as layout does, so state derived from
                // the vertices follows them.
                this._afterShapeChanged();
            } else if (from != null && to != null) {
                // The funnel test comes first, so a cache that matches both interfaces is handled
                // by per-vertex interpolation; each of the six vertices is replaced by a new
                // interpolated point and _graphicsShape is left untouched.
                if (from is IFunnelCartesianPointAnimationViewCache && to is IFunnelCartesianPointAnimationViewCache) {
                    var fromRs = from as IFunnelCartesianPointAnimationViewCache;
                    var toRs = to as IFunnelCartesianPointAnimationViewCache;

                    this._bottomRight = _AnimationInterpolationUtility._interpolatePoint(fromRs._getBottomRight(), toRs._getBottomRight(), scale);
                    this._topRight = _AnimationInterpolationUtility._interpolatePoint(fromRs._getTopRight(), toRs._getTopRight(), scale);
                    this._neckRight = _AnimationInterpolationUtility._interpolatePoint(fromRs._getNeckRight(), toRs._getNeckRight(), scale);
                    this._neckLeft = _AnimationInterpolationUtility._interpolatePoint(fromRs._getNeckLeft(), toRs._getNeckLeft(), scale);
                    this._bottomLeft = _AnimationInterpolationUtility._interpolatePoint(fromRs._getBottomLeft(), toRs._getBottomLeft(), scale);
                    this._topLeft = _AnimationInterpolationUtility._interpolatePoint(fromRs._getTopLeft(), toRs._getTopLeft(), scale);
                    this._afterShapeChanged();
                } else if (from is ICartesianPointAnimationViewCache && to is ICartesianPointAnimationViewCache) {
                    var fromPp = from as ICartesianPointAnimationViewCache;
                    var toPp = to as ICartesianPointAnimationViewCache;

                    // At scale 1 or more (or a negative scale) the temporary polygon is dropped
                    // and the laid-out funnel is drawn again.
                    if (scale >= 0 && scale < 1) {
                        var ps = _AnimationTransformationUtility._scalePoints(scale, fromPp._getXs(), fromPp._getYs(), toPp._getXs(), toPp._getYs());
                        this._graphicsShape = new _PolygonGraphicsShape1(this, ps[0], ps[1]);
                    }
                    else {
                        this._graphicsShape = null;
                    }
                }
            }

        }

        /// <summary>
        /// Each edge with positive width in the origin snapshot is moved by width * (percentage -
        /// 1) * 0.5 per side; for a top width of 40 and percentage 1.5 that is 40 * 0.5 * 0.5 = 10
        /// per side. Edges of zero width (pointed ends) are left as they are.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage) {
            if (origin is IFunnelCartesianPointAnimationViewCache) {
                var viewCache = origin as IFunnelCartesianPointAnimationViewCache;

                // horizontalReverse picks the coordinate that moves (x normally, y with swapped
                // axes); verticalReverse, taken from the x axis scale's reversed flag, flips the
                // sign of the shift.
                var horizontalReverse = this._isSwapedAxes();
                var verticalReverse = this._getCartesianPlotView()._xAxisView()._scaleModel._getReversed();
                var topHorizontalWidth = viewCache._getTopWidth();

                if (topHorizontalWidth > 0) {
                    this._runPercentageScaleAnimationCore(viewCache, horizontalReverse, verticalReverse, topHorizontalWidth * (percentage - 1) * 0.5);
                }

                var middleHorizontalWidth = viewCache._getNeckWidth();

                if (middleHorizontalWidth > 0) {
                    this._runPercentageScaleAnimationMiddleCore(viewCache, horizontalReverse, verticalReverse, middleHorizontalWidth * (percentage - 1) * 0.5);
                }

                var bottomHorizontalWidth = viewCache._getBottomWidth();

                if (bottomHorizontalWidth > 0) {
                    this._runPercentageScaleAnimationBottomCore(viewCache, horizontalReverse, verticalReverse, bottomHorizontalWidth * (percentage - 1) * 0.5);
                }

                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Same as the percentage version but with a fixed distance of pixel * 0.5 per side for
        /// every edge of positive width, whatever its size: pixel 6 moves each side by 3.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel) {
            if (origin is IFunnelCartesianPointAnimationViewCache) {
                var viewCache = origin as IFunnelCartesianPointAnimationViewCache;

                var horizontalReverse = this._isSwapedAxes();
                var verticalReverse = this._getCartesianPlotView()._xAxisView()._scaleModel._getReversed();

                if (viewCache._getTopWidth() > 0) {
                    this._runPercentageScaleAnimationCore(viewCache, horizontalReverse, verticalReverse, pixel * 0.5);
                }

                if (viewCache._getNeckWidth() > 0) {
                    this._runPercentageScaleAnimationMiddleCore(viewCache, horizontalReverse, verticalReverse, pixel * 0.5);
                }

                if (viewCache._getBottomWidth() > 0) {
                    this._runPercentageScaleAnimationBottomCore(viewCache, horizontalReverse, verticalReverse, pixel * 0.5);
                }

                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Shifts only the top vertices, always starting from the origin snapshot, so repeated
        /// calls with the same arguments give the same result instead of compounding. Without
        /// reversal the left vertex gets +distance and the right -distance (for example origin x 20
        /// and 60 with distance 10 give 30 and 50); reversal swaps the signs.
        /// </summary>
        private void _runPercentageScaleAnimationCore(IFunnelCartesianPointAnimationViewCache viewCache, bool horiReverse, bool vetiReverse, double distance) {
            if (!horiReverse) {
                if (!vetiReverse) {
                    this._topLeft.x = viewCache._getTopLeft().x + distance;
                    this._topRight.x = viewCache._getTopRight().x - distance;
                } else {
                    this._topLeft.x = viewCache._getTopLeft().x - distance;
                    this._topRight.x = viewCache._getTopRight().x + distance;
                }
            } else {
                if (!vetiReverse) {
                    this._topLeft.y = viewCache._getTopLeft().y + distance;
                    this._topRight.y = viewCache._getTopRight().y - distance;
                } else {
                    this._topLeft.y = viewCache._getTopLeft().y - distance;
                    this._topRight.y = viewCache._getTopRight().y + distance;
                }
            }
        }

        /// <summary>
        /// Same rule as the top-edge version, applied to the two neck vertices.
        /// </summary>
        private void _runPercentageScaleAnimationMiddleCore(IFunnelCartesianPointAnimationViewCache viewCache, bool horiReverse, bool vetiReverse, double distance) {
            if (!horiReverse) {
                if (!vetiReverse) {
                    this._neckLeft.x = viewCache._getNeckLeft().x + distance;
                    this._neckRight.x = viewCache._getNeckRight().x - distance;
                } else {
                    this._neckLeft.x = viewCache._getNeckLeft().x - distance;
                    this._neckRight.x = viewCache._getNeckRight().x + distance;
                }
            } else {
                if (!vetiReverse) {
                    this._neckLeft.y = viewCache._getNeckLeft().y + distance;
                    this._neckRight.y = viewCache._getNeckRight().y - distance;
                } else {
                    this._neckLeft.y = viewCache._getNeckLeft().y - distance;
                    this._neckRight.y = viewCache._getNeckRight().y + distance;
                }
            }
        }

        /// <summary>
        /// Same rule as the top-edge version, applied to the two bottom vertices.
        /// </summary>
        private void _runPercentageScaleAnimationBottomCore(IFunnelCartesianPointAnimationViewCache viewCache, bool horiReverse, bool vetiReverse, double distance) {
            if (!horiReverse) {
                if (!vetiReverse) {
                    this._bottomLeft.x = viewCache._getBottomLeft().x + distance;
                    this._bottomRight.x = viewCache._getBottomRight().x - distance;
                } else {
                    this._bottomLeft.x = viewCache._getBottomLeft().x - distance;
                    this._bottomRight.x = viewCache._getBottomRight().x + distance;
                }
            } else {
                if (!vetiReverse) {
                    this._bottomLeft.y = viewCache._getBottomLeft().y + distance;
                    this._bottomRight.y = viewCache._getBottomRight().y - distance;
                } else {
                    this._bottomLeft.y = viewCache._getBottomLeft().y - distance;
                    this._bottomRight.y = viewCache._getBottomRight().y + distance;
                }
            }
        }
        
        /// <summary>
        /// The per-side distance comes from the narrower of the top and bottom edges: widths 40 and
        /// 20 with percentage 1.2 give 20 * 0.2 * 0.5 = 2; a pointed end (width 0) makes the
        /// distance 0.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage) {
            var min = GrapeCity.DataVisualization.TypeScript.Math.min(new double[] { this._getTopWidth(), this._getBottomWidth() });
            return this._getRipplePath(min * (percentage - 1) * 0.5);
        }

        public IPath _getRipplePathByPixel(double pixel) {
            return this._getRipplePath(pixel * 0.5);
        }

        /// <summary>
        /// Builds a ring whose inner outline is the current funnel and whose outer outline is a
        /// copy offset vertex by vertex; the copies are clones so the offsets never move the view's
        /// own vertices. Returns null before layout.
        /// </summary>
        private IPath _getRipplePath(double distance) {
            if (this._hasFunnelPoints() == false) {
                return null;
            }

            var swapped = this._isSwapedAxes();
            var negative = this._isPositive() == false;
            var reversed = this._reversed();
            var polygon = new _FunnelPolygon(this._getTopLeft().clone(), this._getTopRight().clone(), this._getNeckRight().clone(), this._getBottomRight().clone(), this._getBottomLeft().clone(), this._getNeckLeft().clone());
            // For a point on the base line the baseLine ternaries below set selected offsets to 0,
            // mainly the value-axis offsets of the bottom edge and, in some branches, of the neck.
            var baseLine = this._isBaseLinePoint();

            // Three shape cases pick the offsets: a pointed bottom (bottom width 0), a pointed
            // top, or both edges with width. Within each, swapped axes and whether "negative"
            // differs from "reversed" choose the direction, and the neck comparisons tell whether
            // the neck shares its value-axis coordinate with an edge.
            if (this._getBottomWidth() == 0) {
                if (swapped) {
                    if (negative != reversed) {
                        if (this._getNeckLeft().x == this._getTopLeft().x) {
                            this._moveFunnelPolygon(polygon, -distance, distance, -distance, distance, baseLine ? 0 : distance, baseLine ? distance : 0, -distance, -distance, -distance, -distance, baseLine ? 0 : distance, baseLine ? -distance : 0);
                        } else {
                            this._moveFunnelPolygon(polygon, -distance, distance, -distance, distance, baseLine ? 0 : distance, distance, -distance, -distance, -distance, -distance, baseLine ? 0 : distance, -distance);
                        }
                    } else {
                        if (this._getNeckLeft().x == this._getTopLeft().x) {
                            this._moveFunnelPolygon(polygon, distance, distance, distance, distance, baseLine ? 0 : -distance, baseLine ? distance : 0, distance, -distance, distance, -distance, baseLine ? 0 : -distance, baseLine ? -distance : 0);
                        } else {
                            this._moveFunnelPolygon(polygon, distance, distance, distance, distance, baseLine ? 0 : -distance, distance, distance, -distance, distance, -distance, baseLine ? 0 : -distance, -distance);
                        }
                    }
                } else {
                    if (negative != reversed) {
                        if (this._getNeckLeft().y == this._getBottomLeft().y) {
                            this._moveFunnelPolygon(polygon, -distance, distance, baseLine ? -distance : 0, baseLine ? 0 : -distance, baseLine ? -distance : 0, baseLine ? 0 : -distance, distance, distance, baseLine ? distance : 0, baseLine ? 0 : distance, baseLine ? distance : 0, baseLine ? 0 : distance);
                        } else {
                            this._moveFunnelPolygon(polygon, -distance, distance, -distance, distance, -distance, baseLine ? 0 : -distance, distance, distance, distance, distance, distance, baseLine ? 0 : -distance);
                        }
                    } else {
                        if (this._getNeckLeft().y == this._getBottomLeft().y) {
                            this._moveFunnelPolygon(polygon, -distance, -distance, baseLine ? -distance : 0, baseLine ? 0 : distance, baseLine ? -distance : 0, baseLine ? 0 : distance, distance, -distance, baseLine ? distance : 0, baseLine ? 0 : distance, baseLine ? distance : 0, baseLine ? 0 : distance);
                        } else {
                            this._moveFunnelPolygon(polygon, -distance, -distance, -distance, -distance, -distance, baseLine ? 0 : distance, distance, -distance, distance, -distance, distance, baseLine ? 0 : distance);
                        }
                    }
                }
            } else if (this._getTopWidth() == 0) {
                if (swapped) {
                    if (negative != reversed) {
                        if (this._getNeckLeft().x == this._getTopLeft().x) {
                            this._moveFunnelPolygon(polygon, -distance, 0, -distance, 0, baseLine ? 0 : distance, distance, -distance, 0, -distance, 0, baseLine ? 0 : distance, -distance);
                        } else {
                            this._moveFunnelPolygon(polygon, -distance, 0, -distance, distance, baseLine ? 0 : distance, distance, -distance, 0, -distance, -distance, baseLine ? 0 : distance, -distance);
                        }
                    } else {
                        if (this._getNeckLeft().x == this._getTopLeft().x) {
                            this._moveFunnelPolygon(polygon, distance, 0, distance, 0, baseLine ? 0 : -distance, distance, distance, 0, distance, 0, baseLine ? 0 : -distance, -distance);
                        } else {
                            this._moveFunnelPolygon(polygon, distance, 0, distance, distance, baseLine ? 0 : -distance, distance, distance, 0, distance, -distance, baseLine ? 0 : -distance, -distance);
                        }
                    }
                } else {
                    if (negative != reversed) {
                        if (this._getNeckLeft().y == this._getTopLeft().y) {
                            this._moveFunnelPolygon(polygon, 0, distance, 0, distance, -distance, baseLine ? 0 : -distance, 0, distance, 0, distance, distance, baseLine ? 0 : -distance);
                        } else {
                            this._moveFunnelPolygon(polygon, 0, distance, -distance, distance, -distance, baseLine ? 0 : -distance, 0, distance, distance, distance, distance, baseLine ? 0 : -distance);
                        }
                    } else {
                        if (this._getNeckLeft().y == this._getTopLeft().y) {
                            this._moveFunnelPolygon(polygon, 0, -distance, 0, -distance, -distance, baseLine ? 0 : distance, 0, -distance, 0, -distance, distance, baseLine ? 0 : distance);
                        } else {
                            this._moveFunnelPolygon(polygon, 0, -distance, -distance, -distance, -distance, baseLine ? 0 : distance, 0, -distance, distance, -distance, distance, baseLine ? 0 : distance);
                        }
                    }
                }
            } else {
                // Both edges have width. For example, unswapped, "negative" equal to "reversed",
                // not on the base line and distance 3: left-top and left-neck move by (-3, -3),
                // left-bottom by (-3, 3), right-top and right-neck by (3, -3), right-bottom by (3,
                // 3).
                if (swapped) {
                    if (negative != reversed) {
                        this._moveFunnelPolygon(polygon, -distance, distance, -distance, distance, baseLine ? 0 : distance, distance, -distance, -distance, -distance, -distance, baseLine ? 0 : distance, -distance);
                    } else {
                        this._moveFunnelPolygon(polygon, distance, distance, distance, distance, baseLine ? 0 : -distance, distance, distance, -distance, distance, -distance, baseLine ? 0 : -distance, -distance);
                    }
                } else {
                    if (negative != reversed) {
                        this._moveFunnelPolygon(polygon, -distance, distance, -distance, distance, -distance, baseLine ? 0 : -distance, distance, distance, distance, distance, distance, baseLine ? 0 : -distance);
                    } else {
                        this._moveFunnelPolygon(polygon, -distance, -distance, -distance, -distance, -distance, baseLine ? 0 : distance, distance, -distance, distance, -distance, distance, baseLine ? 0 : distance);
                    }
                }
            }

            // The inner outline is built from the live vertices and the outer one from the offset
            // clones; the path utility joins the two into the ring shape.
            return _AnimationPathUtility._buildFunnelRingWithBorderRadius(new _FunnelPolygon(this._getTopLeft(), this._getTopRight(), this._getNeckRight(), this._getBottomRight(), this._getBottomLeft(), this._getNeckLeft()), polygon);
        }

        /// <summary>
        /// Adds each delta to its vertex coordinate; parameters come in the order left top, neck,
        /// bottom, then right top, neck, bottom, each as x then y. Every coordinate is changed
        /// exactly once, so the order of the statements does not matter.
        /// </summary>
        private void _moveFunnelPolygon(_FunnelPolygon a, double left_top_x, double left_top_y, double left_neck_x, double left_neck_y, double left_bottom_x, double left_bottom_y, double right_top_x, double right_top_y, double right_neck_x, double right_neck_y, double right_bottom_x, double right_bottom_y) {
            a.leftTop.x += left_top_x;
            a.rightTop.x += right_top_x;
            a.rightNeck.y += right_neck_y;
            a.rightTop.y += right_top_y;
            a.leftBottom.x += left_bottom_x;
            a.leftNeck.y += left_neck_y;
            a.rightBottom.x += right_bottom_x;
            a.leftNeck.x += left_neck_x;
            a.rightNeck.x += right_neck_x;
            a.rightBottom.y += right_bottom_y;
            a.leftTop.y += left_top_y;
            a.leftBottom.y += left_bottom_y;
        }

        /// <summary>
        /// Per-point override set through rule actions; null means the group's x offset is used.
        /// The value is a fraction of the bar width, scaled in _getXOffset.
        /// </summary>
        public double? xOffset { get; set; }

        /// <summary>
        /// Per-point override of the group's y offset; unlike xOffset it is added unscaled in
        /// _getYOffset.
        /// </summary>
        public double? yOffset { get; set; }

        /// <summary>
        /// Rule values given as strings are parsed to numbers, other non-null values are converted,
        /// and null clears the override so the group offset applies again; any other property goes
        /// to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value) {
            if (property == "xOffset") {
                if (_Utility._anyObjectIsString(value)) {
                    this.xOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                } else {
                    this.xOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                }
            } else if (property == "yOffset") {
                if (_Utility._anyObjectIsString(value)) {
                    this.yOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                } else {
                    this.yOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                }
            } else {
                base._setRuleActionValue(property, value);
            }
        }

        /// <summary>
        /// After layout the shape is the six-vertex polygon; before layout it falls back to the
        /// base shape.
        /// </summary>
        public override IShape _shape() {
            if (this._hasFunnelPoints()) {
                return new _PolygonShape(this._getFunnelPoints());
            } else {
                return base._shape();
            }
        }

        /// <summary>
        /// Hit testing always uses the funnel outline, even while a temporary morph polygon is what
        /// is drawn.
        /// </summary>
        public override bool _contains(IPoint point) {
            return DrawingUtil.isPointInPolygon(point, this._getFunnelXs(), this._getFunnelYs());
        }

        /// <summary>
        /// Drawing goes through _getGraphicsShape so a morph polygon, when present, is drawn in
        /// place of the funnel.
        /// </summary>
        public override void _draw(IRender render, IRenderContext context) {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// Merges up to five quadrangle style sources onto a fresh option in a fixed order: the
        /// data point's own option, the selected option, the context's API selected style, the
        /// point's unselected option, then the hover style from the plot config.
        /// </summary>
        public GrapeCity.DataVisualization.Options.IQuadrangleStyleOption _getQuadrangleStyle(IRenderContext context) {

            var internalLayoutStyle = this._getDataPointStyleOption()?.quadrangleStyle;
            GrapeCity.DataVisualization.Options.IQuadrangleStyleOption actionStyle = null;
            GrapeCity.DataVisualization.Options.IQuadrangleStyleOption apiSelectedStyle = null;
            GrapeCity.DataVisualization.Options.IQuadrangleStyleOption apiUnselectedStyle = null;
            GrapeCity.DataVisualization.Options.IQuadrangleStyleOption interactionStyle = null;

            // Selection styles count only while something in the plot area is selected, and a
            // point gets either the two selected sources or the unselected one, never both.
            if (context.hasSelectionInPlotArea) {
                if (this._isSelected()) {
                    var selectedStyleOption = this._getSelectedStyleOption();
                    actionStyle = selectedStyleOption?.quadrangleStyle;
                    var apiSelectedStyle1 = context.apiSelectedStyle;

                    if (apiSelectedStyle1 != null) {
                        if (apiSelectedStyle1.quadrangleStyle != null) {
                            apiSelectedStyle = apiSelectedStyle1.quadrangleStyle;
                        }
                    }
                } else {
                    var unselectedStyleOption = this._getUnselectedStyleOption();
                    apiUnselectedStyle = unselectedStyleOption?.quadrangleStyle;
                }
            }

            if (this._isHover()) {
                var hoverStyle = this._getDefinition()._plotConfigOption.hoverStyle;

                if (hoverStyle != null) {
                    if (hoverStyle.quadrangleStyle != null) {
                        interactionStyle = hoverStyle.quadrangleStyle;
                    }
                }
            }

            // With no source present, null is returned so callers can skip applying a quadrangle
            // style; the border methods check for this.
            if (internalLayoutStyle == null && actionStyle == null && apiSelectedStyle == null && apiUnselectedStyle == null && interactionStyle == null) {
                return null;
            }

            var style = new GrapeCity.DataVisualization.Options._QuadrangleStyleOption(default(System.Text.Json.JsonElement?), default(bool?));
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, internalLayoutStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, actionStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, apiSelectedStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, apiUnselectedStyle);
            _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(style, interactionStyle);

            return style;
        }

        /// <summary>
        /// Adorner locations are the funnel vertices with duplicates removed by the point comparer;
        /// when layout found no neck, the neck vertices are the top vertices, which leaves four
        /// locations.
        /// </summary>
        protected override System.Collections.Generic.List<IPoint> _createAdornerLocations() {
            var p = new System.Collections.Generic.List<IPoint>();

            foreach (var x in this._getFunnelPoints()) {
                if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.some(p, y => _PointEqualityComparer._pointEqualityComparer._equalsWith(y, x)) == false) {
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(p, x);
                }
            }

            return p;
        }

        /// <summary>
        /// Takes the smaller of the plot's bar bottom and bar top values; the cast assumes the
        /// owning plot view is a bar cartesian plot view.
        /// </summary>
        protected override double _getBarWidth() {
            var plotView = this._getPlotView() as IBarCartesianPlotView;

            return GrapeCity.DataVisualization.TypeScript.Math.min(new double[] { plotView._barBottom(), plotView._barTop() });
        }

        /// <summary>
        /// Computes the six vertices from the point's data domains and the axis scales; a point
        /// whose x or y domain has a missing or NaN bound is marked invisible and keeps its
        /// previous vertices.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context) {
            base._layoutContent(render, context);

            var xDomain = this._getXDomainValues(null);
            var yDomain = this._getYDomainValues();

            if (xDomain._min.HasValue && xDomain._max.HasValue && yDomain._min.HasValue && yDomain._max.HasValue
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(xDomain._min)
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(xDomain._max)
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(yDomain._min)
                && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(yDomain._max)) {
                var xMin = _Utility._toNonNullNumber(xDomain._min, 0.0);
                var xMax = _Utility._toNonNullNumber(xDomain._max, 0.0);
                var groupView = this._getCartesianGroupView();
                var xAxisView = groupView._xAxisView();
                var yAxisView = groupView._yAxisView();
                var plotView = this._getPlotView() as IBarCartesianPlotView;
                var clusterWidth = plotView.__getClusterWidth(this._getCartesianSeriesView()._getCartesianSeriesDataModel());

                // The x position is the centre of the x domain: xMin 2 and xMax 4 give 3.
                this._setXPos(xMin + (xMax - xMin) / 2);

                // Without a usable cluster width the bar width is used instead, so the ratios
                // below are never divided by a missing value.
                if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(clusterWidth) || clusterWidth == null) {
                    clusterWidth = this._getBarWidth();
                }

                // The neck sits neckHeight of the way up the y domain (0 to 100 with neckHeight
                // 0.3 gives 30). Top and bottom widths are given as fractions of the cluster width
                // (barTop 0.8 over cluster width 1 gives 0.8), which _getXDomainValues turns into
                // x domains.
                double neckValue = ((yDomain._max - yDomain._min) * plotView._neckHeight() + yDomain._min).Value;
                double topWidthValue = (plotView._barTop() / clusterWidth).Value;
                double bottomWidthValue = (plotView._barBottom() / clusterWidth).Value;

                var topDomain = this._getXDomainValues(topWidthValue);
                var bottomDomain = this._getXDomainValues(bottomWidthValue);

                // When stacked, the neck is measured from the base line to the stack's outer edge:
                // base 0, stacked values 10, 40 and 70 with neckHeight 0.5 give edge 70 and neck
                // 35. Segments inside the stack then get edge widths taken from the funnel's slope
                // at their own y values.
                if (groupView._isStack()) {
                    var baseLineValue = plotView._getBaseLineValue();
                    var stackedValues = plotView._getStackedValueByPoint(this);
                    var stackedEdge = yDomain._max >= yDomain._min
                        ? GrapeCity.DataVisualization.TypeScript.Math.max(GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(stackedValues))
                        : GrapeCity.DataVisualization.TypeScript.Math.min(GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(stackedValues));

                    neckValue = (stackedEdge - baseLineValue) * plotView._neckHeight() + baseLineValue;

                    var topDomainWidth = (topDomain._max ?? 0) - (topDomain._min ?? 0);
                    var bottomDomainWidth = (bottomDomain._max ?? 0) - (bottomDomain._min ?? 0);
                    // Half of the width difference per value unit above the neck: top width 0.8,
                    // bottom width 0.2, edge 70 and neck 35 give 0.3 / 35.
                    var slope = (topDomainWidth - bottomDomainWidth) * 0.5 / (stackedEdge - neckValue);
                    var yMax = yDomain._max;

                    // A segment top strictly between neck and edge (by absolute value) gets an
                    // interpolated width: with the numbers above, yMax 52.5 gives (17.5 * 0.3 / 35
                    // * 2 + 0.2) / 0.8 = 0.625. A top at or below the neck uses the bottom width.
                    if (GrapeCity.DataVisualization.TypeScript.Math.abs(yMax) > GrapeCity.DataVisualization.TypeScript.Math.abs(neckValue) && GrapeCity.DataVisualization.TypeScript.Math.abs(yMax) < GrapeCity.DataVisualization.TypeScript.Math.abs(stackedEdge)) {
                        var ratio = ((yMax - neckValue) * slope * 2 + bottomDomainWidth) / (topDomainWidth > bottomDomainWidth ? topDomainWidth : bottomDomainWidth);
                        topDomain = this._getXDomainValues(ratio);
                    } else if (GrapeCity.DataVisualization.TypeScript.Math.abs(yMax) <= GrapeCity.DataVisualization.TypeScript.Math.abs(neckValue)) {
                        topDomain = this._getXDomainValues(bottomWidthValue);
                    }

                    var yMin = yDomain._min;

                    // The segment bottom gets the same interpolation when it lies strictly between
                    // neck and edge; otherwise the bottom domain stays as computed.
                    if (GrapeCity.DataVisualization.TypeScript.Math.abs(yMin) > GrapeCity.DataVisualization.TypeScript.Math.abs(neckValue) && GrapeCity.DataVisualization.TypeScript.Math.abs(yMin) < GrapeCity.DataVisualization.TypeScript.Math.abs(stackedEdge)) {
                        var ratio = ((yMin - neckValue) * slope * 2 + bottomDomainWidth) / (topDomainWidth > bottomDomainWidth ? topDomainWidth : bottomDomainWidth);
                        bottomDomain = this._getXDomainValues(ratio);
                    }
                }

                // Taking the min and max of each domain makes the left vertex come from the
                // smaller domain value whatever order the domain bounds are in.
                double topLeftX = xAxisView._scaleModel._value(GrapeCity.DataVisualization.TypeScript.Math.min(new double?[] { topDomain._max, topDomain._min })).Value;
                double topRightX = xAxisView._scaleModel._value(GrapeCity.DataVisualization.TypeScript.Math.max(new double?[] { topDomain._max, topDomain._min })).Value;
                double bottomLeftX = xAxisView._scaleModel._value(GrapeCity.DataVisualization.TypeScript.Math.min(new double?[] { bottomDomain._max, bottomDomain._min })).Value;
                double bottomRightX = xAxisView._scaleModel._value(GrapeCity.DataVisualization.TypeScript.Math.max(new double?[] { bottomDomain._max, bottomDomain._min })).Value;
                double topY = yAxisView._scaleModel._value(yDomain._max).Value;
                double bottomY = yAxisView._scaleModel._value(yDomain._min).Value;
                double neckY = yAxisView._scaleModel._value(neckValue).Value;

                // A neck exists only strictly inside the y range; a neck on or beyond either bound
                // collapses onto the top vertices below.
                var hasNeck = neckValue > GrapeCity.DataVisualization.TypeScript.Math.min(new double?[] { yDomain._min, yDomain._max })
                    && neckValue < GrapeCity.DataVisualization.TypeScript.Math.max(new double?[] { yDomain._min, yDomain._max });

                // The pixel width of whichever edge the bar settings make wider; the x offset
                // fraction is multiplied by it.
                var barWidth = plotView._barBottom() > plotView._barTop() ? bottomRightX - bottomLeftX : topRightX - topLeftX;
                var xOffsetValue = this._getXOffset(groupView, barWidth);
                var yOffsetValue = this._getYOffset(groupView);

                // With swapped axes the value-axis pixel becomes the x coordinate and the category
                // pixel becomes y; the offsets stay with their axes, so yOffset is added to the
                // value-axis coordinate in both orientations.
                var topLeft = this._isSwapedAxes() ? DrawingFactory.buildPoint(topY + yOffsetValue, topLeftX + xOffsetValue) : DrawingFactory.buildPoint(topLeftX + xOffsetValue, topY + yOffsetValue);
                var topRight = this._isSwapedAxes() ? DrawingFactory.buildPoint(topY + yOffsetValue, topRightX + xOffsetValue) : DrawingFactory.buildPoint(topRightX + xOffsetValue, topY + yOffsetValue);
                var neckLeft = this._isSwapedAxes() ? DrawingFactory.buildPoint(neckY + yOffsetValue, bottomLeftX + xOffsetValue) : DrawingFactory.buildPoint(bottomLeftX + xOffsetValue, neckY + yOffsetValue);
                var neckRight = this._isSwapedAxes() ? DrawingFactory.buildPoint(neckY + yOffsetValue, bottomRightX + xOffsetValue) : DrawingFactory.buildPoint(bottomRightX + xOffsetValue, neckY + yOffsetValue);
                var bottomLeft = this._isSwapedAxes() ? DrawingFactory.buildPoint(bottomY + yOffsetValue, bottomLeftX + xOffsetValue) : DrawingFactory.buildPoint(bottomLeftX + xOffsetValue, bottomY + yOffsetValue);
                var bottomRight = this._isSwapedAxes() ? DrawingFactory.buildPoint(bottomY + yOffsetValue, bottomRightX + xOffsetValue) : DrawingFactory.buildPoint(bottomRightX + xOffsetValue, bottomY + yOffsetValue);

                this._topLeft = topLeft;
                this._topRight = topRight;
                this._neckLeft = hasNeck ? neckLeft : topLeft;
                this._neckRight = hasNeck ? neckRight : topRight;
                this._bottomLeft = bottomLeft;
                this._bottomRight = bottomRight;

                // Copies the outline into the base coordinate lists, then adds this view to the
                // plot's visual views before marking it visible.
                this._refresh();
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IView>(groupView._getCartesianPlotView()._visualViews, this);
                this._visible = true;
            } else {
                this._visible = false;
            }

            // Runs on both paths, so an invisible point also updates state derived from its shape.
            this._afterShapeChanged();
        }

        /// <summary>
        /// Pushes the current outline coordinates into the base class, in _getFunnelPoints order.
        /// </summary>
        protected void _refresh() {
            this._setXs(this._getFunnelXs());
            this._setYs(this._getFunnelYs());
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape() {
            return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        protected double _getXOffset(ICartesianGroupView groupView, double width) {
            // The point's own offset wins over the group's; a missing or NaN value becomes 0. The
            // result is a fraction of the width: 0.1 with width 40 gives 4 pixels.
            var t = this.xOffset == null ? groupView._getXOffset() : this.xOffset;

            if (t == null || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(t)) {
                t = 0;
            }

            return t.Value * width;
        }

        /// <summary>
        /// Same fallback as the x offset, but the value is used unscaled as a pixel shift.
        /// </summary>
        protected double _getYOffset(ICartesianGroupView groupView) {
            var t = this.yOffset == null ? groupView._getYOffset() : this.yOffset;

            if (t == null || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(t)) {
                t = 0;
            }

            return t.Value;
        }

        /// <summary>
        /// A single rectangle attachment agent tied to this funnel point.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager() {
            var v = new _AttachmentAgent[] { new _FunnelPointViewRectangleAttachmentAgent(this) };
            return new _AttachmentAgentManager(v);
        }

        /// <summary>
        /// A data label view is created only when the point has a data label; otherwise null.
        /// </summary>
        public override IDataLabelView _createDataLabelView(GrapeCity.DataVisualization.Options.IPlotConfigTextOption option) {
            var v = this._dataLabel();

            if (v != null) {
                return new _FunnelPointDataLabelView(this, v, option);
            }

            return null;
        }

        /// <summary>
        /// Axis-aligned box around all six vertices, or null before layout: xs 10 to 50 and ys 20
        /// to 80 give a rectangle at (10, 20) of size 40 by 60.
        /// </summary>
        public override IRectangle _getBoundingRectangle() {
            var xs = this._getFunnelXs();

            if (xs.Count <= 0) {
                return null;
            }

            var ys = this._getFunnelYs();

            if (ys.Count <= 0) {
                return null;
            }

            var left = GrapeCity.DataVisualization.TypeScript.Math.min(GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(xs));
            var top = GrapeCity.DataVisualization.TypeScript.Math.min(GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(ys));
            var right = GrapeCity.DataVisualization.TypeScript.Math.max(GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(xs));
            var bottom = GrapeCity.DataVisualization.TypeScript.Math.max(GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray(ys));

            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// The outline rectangle is the same as the bounding rectangle.
        /// </summary>
        public override IRectangle _getOutlineRectangle() {
            return this._getBoundingRectangle();
        }
    }
}
