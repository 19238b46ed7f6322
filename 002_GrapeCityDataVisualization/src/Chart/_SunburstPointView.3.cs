/*
 * Models one ring segment of a sunburst chart: a center, outer and inner radius, and start and
 * sweep angles in radians. These are set by layout and rewritten by the animation methods, each of
 * which then calls _afterShapeChanged. Rendering goes through a pipeline that holds only this
 * view: _drawView flushes it, and _draw draws either a temporary morph polygon or the segment
 * itself through _drawShape. Hit testing also goes through the pipeline, and visibility depends on
 * every ancestor view and on the owner's visibility policy. Child views are built per data model
 * and can be walked in pre-order or in reversed post-order.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPointView<TOwnerView> : _BaseHierarchicalPointView<IHierarchicalPlotDefinition,TOwnerView,ISunburstPointView>, ISunburstPointView, IHierarchicalPointView, IPointView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithContains, IWithUnselectedStyleOption, IViewWithHasSelection, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1, IGraphicsShape1, IWithStyle, IWithClipping, IDisplayable where TOwnerView : class, ISunburstPlotView, IWithDefinition<IHierarchicalPlotDefinition>
    {
        /// <summary>
        /// The pipeline wraps this view alone; queryInterface returns it for the ANIMATING name,
        /// and _hitTest uses its contains check.
        /// </summary>
        private readonly _DisplayablePipeLine _pipeLine;

        public _SunburstPointView(TOwnerView plotView, ISunburstPointView parentPointView, IBaseHierarchicalPointData data) : base(plotView, parentPointView, data)
        {
            var displayables = new IDisplayable[]{ this };
            this._pipeLine = new _DisplayablePipeLine(displayables);
        }

        /// <summary>
        /// Set only while morphing from a non-sunburst point cache; while it is non-null,
        /// _getGraphicsShape returns it and _draw paints the polygon instead of the segment.
        /// </summary>
        private IPolygonGraphicsShape1 _polygonShape;
        /// <summary>
        /// Stays at the origin until layout supplies a real center.
        /// </summary>
        private IPoint _center = DrawingFactory.buildPoint(0,0);
        private double _radius;
        private double _innerRadius;
        private double _startAngle;
        /// <summary>
        /// The angles are radians: _contains converts them with *180/PI, and the sweep is measured
        /// from the start angle.
        /// </summary>
        private double _sweepAngle;

        public IGraphicsShape1 _getGraphicsShape()
        {
            return this._polygonShape != null ? this._polygonShape : this;
        }

        public IPoint _getCenter()
        {
            return this._center;
        }
        public double _getRadius() 
        {
            return this._radius;
        }
        public double _getInnerRadius() 
        {
            return this._innerRadius;
        }
        public double _getStartAngle()
        {
            return this._startAngle;
        }
        public double _getSweepAngle() 
        {
            return this._sweepAngle;
        }


        /// <summary>
        /// The computed style is built first, and the external data-point style is then applied on
        /// top of it, so the external values take precedence.
        /// </summary>
        public IStyle _getStyle(IRenderContext context) 
        {
            var style = this._calculateStyle(context);

            this._applyDataPointExternalStyle(style);

            return style;
        }
        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            // The outer transform brackets the whole drawing and is closed by the restoreTransform
            // at the end of the method.
            render.beginTransform();

            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));

            var center_x = this._getCenter().x;
            var center_y = this._getCenter().y;
            var r = this._getRadius();
            var ri = this._getInnerRadius();
            var startAngle = this._getStartAngle();
            var sweep = this._getSweepAngle();

            var gradientDirection = this._getPlotDefinition()._plotConfigOption.gradientFillDirection;

            // The gradient branch runs only when a direction is configured, that direction is not
            // DIAGONAL, and the style applied above left a radial gradient as the fill.
            if (
                gradientDirection != null &&
                gradientDirection != GradientFillDirection.DIAGONAL &&
                render.fill is IRadialGradientColor
            )
            {
                // The stops are remapped onto a radius range. For RADIAL the range starts at the
                // inner radius, so the gradient spans only the ring (for example 40 to 100 when ri
                // is 40 and r is 100); for any other direction it starts at the center (0 to 100).
                var colorStops = _GradientColorUtility._calcColorStopWithRadius((render.fill as IRadialGradientColor).colorStops, gradientDirection == GradientFillDirection.RADIAL ? ri : 0, r);
                // The same 0.35 value is used for both coordinates of the gradient center and for
                // its radius.
                var gradientRadius = 0.35;

                var gradientCenter = DrawingFactory.buildPoint(gradientRadius, gradientRadius);
                render.fill = new _RadialGradientColor(gradientCenter, gradientRadius, gradientCenter, gradientRadius, colorStops);
                // When the outer and inner radius are equal and the sweep covers a full turn, the
                // donut is drawn directly with the gradient fill and the clipped-circle path is
                // skipped.
                if (r == ri && sweep >= _Utility._PI2)
                {
                    render.drawDonut(center_x, center_y, r, ri, startAngle, sweep, null, null);
                }
                else
                {
                    // In this case the gradient is painted as a full circle of radius r clipped to
                    // the segment path, with the stroke turned off inside a nested transform. The
                    // fill is then set to none and the donut is drawn again, so this second pass
                    // adds only the outline.
                    var path = _PathBuilder._defaultPathBuilder._buildDonutSegment(center_x, center_y, r, ri, startAngle, sweep);

                    render.beginTransform();
                    render.stroke = _CssColor._none();
                    var clipping = _RegionBuilder.defaultRegionBuilder.buildPathRegion(path);
                    render.drawEllipse(center_x, center_y, r, r, clipping, null);
                    render.restoreTransform();
                    render.fill = _CssColor._none();
                    render.drawDonut(center_x, center_y, r, ri, startAngle, sweep, null, null);
                }
            }
            else
            {
                render.drawDonut(center_x, center_y, r, ri, startAngle, sweep, null, null);
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Snapshots the current geometry so it can be passed back later as the from or to argument
        /// of an animation.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _SunburstPointAnimationViewCache(this);
        }

        /// <summary>
        /// Handles three cases. With only a sunburst to cache, the segment grows from its inner
        /// radius and from a zero sweep. With two sunburst caches, all five geometry values are
        /// interpolated. With a plain point cache as from and a sunburst cache as to, the segment
        /// morphs through a polygon. Every other combination leaves the view unchanged.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from == null || to == null)
            {
                if (to != null)
                {
                    if (!(to is ISunburstPointAnimationViewCache)) return;

                    var _cache = to as ISunburstPointAnimationViewCache;

                    // The outer radius moves between the current inner radius and the target
                    // radius; for example, a target of 100, an inner radius of 40 and a scale of
                    // 0.5 give 70.
                    this._radius = (_cache._getRadius() - this._innerRadius) * scale + this._innerRadius;
                    this._sweepAngle = _cache._getSweepAngle() * scale;

                    this._afterShapeChanged();
                    return;
                }
            }

            // Reached when both caches are null, when only from is set, or when both are set; the
            // first two cases change nothing.
            if (from != null)
            {
                if (to != null)
                {
                    if (from is ISunburstPointAnimationViewCache && to is ISunburstPointAnimationViewCache)
                    {
                        var from1 = from as ISunburstPointAnimationViewCache;
                        var to1 = to as ISunburstPointAnimationViewCache;
                        this._innerRadius = _Utility._animateInterpolate(from1._getInnerRadius(), to1._getInnerRadius(), scale);
                        this._startAngle = _Utility._animateInterpolate(from1._getStartAngle(), to1._getStartAngle(), scale);
                        this._sweepAngle = _Utility._animateInterpolate(from1._getSweepAngle(), to1._getSweepAngle(), scale);
                        // The center is interpolated as well, so the segment can slide as well as
                        // resize.
                        this._center = _Utility._animateInterpolate(from1._getCenter(), to1._getCenter(), scale);
                        this._radius = _Utility._animateInterpolate(from1._getRadius(), to1._getRadius(), scale);
                        this._afterShapeChanged();
                        return;
                    }

                    if (from is IPointAnimationViewCache && to is ISunburstPointAnimationViewCache)
                    {
                        var from2 = from as IPointAnimationViewCache;
                        // At scale 1 the morph ends. Clearing the polygon makes drawing return to
                        // the segment; the geometry fields are not touched here.
                        if (scale == 1)
                        {
                            this._polygonShape = null;
                            return;
                        }
                        // The blended point lists come back as a pair; entry 0 is passed as the x
                        // values and entry 1 as the y values of the polygon.
                        var juncPoints = _AnimationTransformationUtility._scalePoints(scale, from2._getXs(), from2._getYs(), (to as ISunburstPointAnimationViewCache)._getXs(), (to as ISunburstPointAnimationViewCache)._getYs());
                        this._polygonShape = new _PolygonGraphicsShape1(this, juncPoints.get(0), juncPoints.get(1), null);
                    }
                }
            }
        }

        /// <summary>
        /// Scales only the outer radius between the inner radius and the cached radius. A
        /// percentage of 0 collapses the ring to its inner edge and 1 restores the cached size; for
        /// example, cached 100, inner 40 and percentage 0.5 give 70.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is ISunburstPointAnimationViewCache)
            {
                var origin1 = origin as ISunburstPointAnimationViewCache;
                this._radius = (origin1._getRadius() - this._innerRadius) * percentage + this._innerRadius;
                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Adds the pixel amount to the cached outer radius, so a negative value shrinks the
        /// segment; the inner radius is kept.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is ISunburstPointAnimationViewCache)
            {
                var origin1 = origin as ISunburstPointAnimationViewCache;
                this._radius = origin1._getRadius() + pixel;
                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// The ripple band extends by 35% of the ring thickness per unit of percentage above 1,
        /// outward and inward alike. For example, radius 100 and inner 40 give a gap of 21, and
        /// percentage 2 then gives r 121 and ri 19. The inner edge is clamped at 0, and the path
        /// joins the current ring to the expanded one.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage)
        {
            var gap = (this._radius - this._innerRadius) * 0.35;

            var r = this._radius + gap * (percentage - 1);
            var ri = Math.max(this._innerRadius - gap * (percentage - 1), 0);
            return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(this._center.x, this._center.y, this._radius, this._innerRadius, r, ri, this._startAngle, this._sweepAngle, null);
        }

        /// <summary>
        /// Each pixel moves the ripple edges by 0.35 outward and inward, with the inner edge
        /// clamped at 0.
        /// </summary>
        public IPath _getRipplePathByPixel(double pixel) 
        {
            var r = this._radius + pixel * 0.35;
            var ri = Math.max(this._innerRadius - pixel * 0.35, 0);

            return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(this._center.x, this._center.y, this._radius, this._innerRadius, r, ri, this._startAngle, this._sweepAngle, null);
        }

        /// <summary>
        /// Built from the current fields, so the shape reflects any geometry left by an animation.
        /// </summary>
        public override IShape _shape()
        {
            return new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == Constants.ANIMATING) return this._pipeLine;
            return base.queryInterface(name);
        }

        /// <summary>
        /// Builds outline points for the adorner: samples along the outer arc, then along the inner
        /// arc, or the center when there is no inner radius.
        /// </summary>
        protected override System.Collections.Generic.List<IPoint> _createAdornerLocations()
        {
            var startAngle = _getStartAngle();

            var swapAngle = _getSweepAngle();
            // A zero sweep would make the step 0, and the loops below would then never end, so it
            // is replaced by 1.
            if (swapAngle == 0) swapAngle = 1;

            // For sweeps of 24 or less the step equals the sweep, which typically yields two
            // points per arc, at the start and end angles.
            var step = swapAngle;
            if (swapAngle > 32) step = swapAngle / 26;
            else if (swapAngle > 24) step = swapAngle / 24;

            var c = _getCenter();

            var r = _getRadius();
            var points = new System.Collections.Generic.List<IPoint>();
            for (var theta = startAngle; theta <= startAngle + swapAngle; theta += step)
            {
                points.push(DrawingFactory.buildPoint(c.x + Math.cos(theta) * r, c.y + Math.sin(theta) * r));
            }

            r = _getInnerRadius();
            // With an inner radius of 0 the outline closes at a copy of the center, so the stored
            // center point is not shared.
            if (r == 0)
            {
                points.push(_getCenter().clone());
            }
            else
            {
                for (var theta = startAngle; theta <= startAngle + swapAngle; theta += step)
                {
                    points.push(DrawingFactory.buildPoint(c.x + Math.cos(theta) * r, c.y + Math.sin(theta) * r));
                }
            }

            return points;
        }
        protected override IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel)
        {
            // Below the top level, a data model with a null key gets no child view.
            if ((dataModel._depth() > 1) && dataModel.key == null)
            {
                return null;
            }

            return new _SunburstPointView<TOwnerView>(this._owner, this, dataModel);
        }

        /// <summary>
        /// Stores the geometry and also records a sampled outline through _setXs and _setYs,
        /// passing the end angle as start plus sweep and a count of 40.
        /// </summary>
        public void layout(IPoint center, double radius, double innerRadius, double startAngle, double sweep)
        {
            this._center = center;
            this._radius = radius;
            this._innerRadius = innerRadius;
            this._startAngle = startAngle;
            this._sweepAngle = sweep;

            var juncPts = _GraphicsUtility.createPtsFromRadialBar(this._getStartAngle(), this._getSweepAngle() + this._getStartAngle(), this._getRadius(), this._getInnerRadius(), this._getCenter(), 40);
            this._setXs(juncPts._xs);
            this._setYs(juncPts._ys);
            this._afterShapeChanged();
        }
        /// <summary>
        /// All drawing is routed through the pipeline instead of calling _draw directly.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._pipeLine._flush(render, context);
        }

        public void _draw(IRender render, IRenderContext context) 
        {
            // Draws the morph polygon while one exists, otherwise this view's _drawShape.
            this._getGraphicsShape()._drawShape(render, context);
        }

        public bool _cutOff()
        {
            return false;
        }

        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var content = this._dataLabel();
            if (content != null)
            {
                return new _SunburstPointDataLabelView<_SunburstPointView<TOwnerView>,IPlotConfigTextOption>(this, content, option);
            }
            return null;
        }
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // A result is returned only when the view is on the current z-level, is visible and
            // contains the point; an optional prediction can still reject the result.
            if (this._zLevel != currentZLevel) return null;
            if (!this._isVisible()) return null;

            if (this._pipeLine.contains(point))
            {
                var result = this._createPointHitTestResult(point, null);
                if (prediction == null || (prediction != null && prediction.predicate(result)))
                {
                    return result;
                }
            }

            return null;
        }

        private bool _isVisibleByPolicy()
        {
            // Without a policy every point is treated as visible.
            var visibilityPolicy = this._owner._getPointVisibilityPolicy();
            if (visibilityPolicy != null)
            {
                return visibilityPolicy._shouldVisible(this) ? true : false;
            }

            return true;
        }

        public ISunburstPointView _getParentPointView() 
        {
            return this._parentPointView;
        }
        /// <summary>
        /// Pre-order walk: the callback runs on a node before its children. Cancel is checked on
        /// entry to each node, so a callback that sets it stops the visit of every later node.
        /// </summary>
        public void _traversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            if (context != null && context._cancel)
            {
                return;
            }

            callback.Invoke(this, context);
            using (var enumerator = this._children.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    (enumerator.Current as ISunburstPointView)._traversePointView(callback, context);
                }
            }
        }
        /// <summary>
        /// Post-order walk over a reversed slice of the children, so the subtree of the last child
        /// is handled first and the parent comes last. Cancel is not checked here.
        /// </summary>
        public void _deepLastTraversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView,TContext> callback, TContext context)
        {
            using (var enumerator = this._children.slice().reverse().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    (enumerator.Current as ISunburstPointView)._deepLastTraversePointView(callback, context);
                }
            }
            callback.Invoke(this, context);
        }

        /// <summary>
        /// Visibility is recursive: a hidden ancestor, or a rejection by the policy, hides this
        /// segment before the base check runs.
        /// </summary>
        public override bool _isVisible()
        {
            if (this._parentPointView != null)
            {
                if (this._parentPointView._isVisible() == false) return false;
            }

            if (this._isVisibleByPolicy() == false) return false;

            return base._isVisible();
        }
        /// <summary>
        /// Containment is tested first by radius, comparing squared distances to avoid square
        /// roots, and then by angle in degrees.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var dx = x - this._getCenter().x;
            var dy = y - this._getCenter().y;

            var d2 = dx * dx + dy * dy;
            var r2 = this._getRadius() * this._getRadius();
            var ri2 = this._getInnerRadius() * this._getInnerRadius();

            if (d2 <= r2 && d2 >= ri2)
            {
                var sweepAngle = this._getSweepAngle() * 180 / Math.PI;
                var endAngle = Utils.normalizeAngle(this._getStartAngle() * 180 / Math.PI + sweepAngle);
                var angle = Math.atan2(dy, dx) * 180 / Math.PI;
                // The point's angle, measured back from the segment's end angle and normalized,
                // must lie within the sweep for the point to count as inside.
                if (Math.abs(Utils.normalizeAngle(endAngle - angle)) <= sweepAngle)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
