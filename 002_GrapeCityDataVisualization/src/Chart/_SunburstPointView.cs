/*
 * Models one ring segment of a sunburst chart as a node in a tree of point views. `layout` stores
 * the center, the outer and inner radii and the start and sweep angles, and builds a 40-point
 * polygon outline from them. Drawing, hit testing, adorner placement and the shape object all read
 * these same fields, and the animation methods overwrite them from cached snapshots before calling
 * `_afterShapeChanged`. Drawing runs through a displayable pipeline that calls back into `_draw`,
 * which draws either this segment or a temporary polygon set while a morph animation runs. Child
 * views are created one per data node, and a segment is visible only if every ancestor is visible
 * and the owner's optional visibility policy does not reject it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPointView<TOwnerView> : _BaseHierarchicalPointView<IHierarchicalPlotDefinition, TOwnerView, ISunburstPointView>, ISunburstPointView, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1, IGraphicsShape1, IWithStyle, IWithClipping, IDisplayable where TOwnerView : class, ISunburstPlotView, IWithDefinition<IHierarchicalPlotDefinition>
    {
        /// <summary>
        /// Built around this view and returned by `queryInterface` under the "_DisplayablePipeLine"
        /// key. `_drawView` flushes it to render, and `_hitTest` asks it whether a point lies
        /// inside.
        /// </summary>
        private readonly _DisplayablePipeLine _pipeLine;

        public _SunburstPointView(TOwnerView plotView, ISunburstPointView parentPointView, IBaseHierarchicalPointData data) : base(plotView, parentPointView, data)
        {
            _pipeLine = new _DisplayablePipeLine(this);
        }

        /// <summary>
        /// Non-null only while an update animation morphs from a generic point cache into this
        /// segment. It is cleared again when that animation reaches scale 1.
        /// </summary>
        private IPolygonGraphicsShape1 _graphicsShape;
        public IGraphicsShape1 _getGraphicsShape()
        {
            if (this._graphicsShape != null)
            {
                return this._graphicsShape;
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Angles are in radians, as `Math.cos`, `Math.sin` and the comparison with `_Utility._PI2`
        /// treat them. `_sweepAngle` is measured from `_startAngle`.
        /// </summary>
        private IPoint _center = DrawingFactory.buildPoint(0, 0);
        private double _radius; 
        private double _innerRadius; 
        private double _startAngle; 
        private double _sweepAngle; 
        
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
        /// The external per-point style is applied after the computed style, so it acts on the
        /// result of `_calculateStyle`.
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

        /// <summary>
        /// Opens one outer transform, which both the early return and the normal end restore.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));

            double
              x = this._getCenter().x,
              y = this._getCenter().y,
              r = this._getRadius(),
              r0 = this._getInnerRadius(),
              start = this._getStartAngle(),
              swap = this._getSweepAngle();

            // The special gradient path runs only when a direction is set, it is not Normal, and
            // the fill already set by the style is a radial gradient.
            var gradientFillDirection = this._getPlotDefinition()._plotConfigOption.gradientFillDirection;
            if (gradientFillDirection != null)
            {
                if (gradientFillDirection != GradientFillDirection.Normal)
                {
                    if (render.fill is IRadialGradientColor)
                    {
                        // Remaps the stops over the band from 0 (or from r0 for Reverse) to r. For
                        // example, with r = 100 and r0 = 40, Reverse spreads the stops across the
                        // ring thickness instead of across the whole disc.
                        var colorStops = _GradientColorUtility._calcColorStopWithRadius(
                          (render.fill as IRadialGradientColor).colorStops,
                          gradientFillDirection == GradientFillDirection.Reverse ? r0 : 0,
                          r
                        );
                        var center = DrawingFactory.buildPoint(0.5, 0.5);

                        render.fill = new _RadialGradientColor(
                          center,
                          0.5,
                          center,
                          0.5,
                          colorStops
                        );

                        // This path is skipped only for a full circle with equal radii. Otherwise
                        // the gradient is painted as an unstroked ellipse of radius r, clipped to
                        // the donut-segment region. The donut is then drawn with no fill, so only
                        // its stroke is added.
                        if (r != r0 || swap < _Utility._PI2)
                        {
                            var path = _PathBuilder._defaultPathBuilder._buildDonutSegment(x, y, r, r0, start, swap);
                            var region = _RegionBuilder.defaultRegionBuilder.buildPathRegion(path);
                            render.beginTransform();
                            render.stroke = _CssColor._none();
                            render.drawEllipse(x, y, r, r, region, null);
                            render.restoreTransform();
                            render.fill = _CssColor._none();
                            render.drawDonut(x, y, r, r0, start, swap, null, null);
                            // Closes the outer transform opened at the start of the method before
                            // returning early.
                            render.restoreTransform();
                            return;
                        }
                    }
                }
            }

            render.drawDonut(x, y, r, r0, start, swap, null, null);
            render.restoreTransform();
        }

        public IAnimationViewCache _getCache()
        {
            return new _SunburstPointAnimationViewCache(this);
        }

        /// <summary>
        /// Handles three cases, each keyed on the runtime types of the two caches; any other
        /// combination leaves the view unchanged. With no `from`, the segment grows outward from
        /// its current inner radius and opens from zero sweep. For example, with inner radius 40, a
        /// target radius of 100 and scale 0.5, the radius becomes 70 and the sweep becomes half the
        /// target.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            ISunburstPointAnimationViewCache to1;
            if (from == null && to != null)
            {
                if (!(to is ISunburstPointAnimationViewCache)) return;
                to1 = to as ISunburstPointAnimationViewCache;
                this._center = to1._getCenter();
                this._radius = ((to1._getRadius() - this._innerRadius) * scale) + this._innerRadius;
                this._sweepAngle = to1._getSweepAngle() * scale;
                this._afterShapeChanged();
            }
            else
            {
                ISunburstPointAnimationViewCache from1;
                ISunburstPointAnimationViewCache to2;
                // Both snapshots are sunburst caches, so all five geometric values are
                // interpolated by `scale`.
                if (from != null && to != null && from is ISunburstPointAnimationViewCache && to is ISunburstPointAnimationViewCache)
                {
                    from1 = from as ISunburstPointAnimationViewCache;
                    to2 = to as ISunburstPointAnimationViewCache;
                    this._center = _Utility._mixPoint(from1._getCenter(), to2._getCenter(), scale);
                    this._radius = _Utility._mixNumberWithNonNull(from1._getRadius(), to2._getRadius(), scale);
                    this._innerRadius = _Utility._mixNumberWithNonNull(from1._getInnerRadius(), to2._getInnerRadius(), scale);
                    this._startAngle = _Utility._mixNumberWithNonNull(from1._getStartAngle(), to2._getStartAngle(), scale);
                    this._sweepAngle = _Utility._mixNumberWithNonNull(from1._getSweepAngle(), to2._getSweepAngle(), scale);
                    this._afterShapeChanged();
                }
                else
                {
                    IPointAnimationViewCache from2;
                    ISunburstPointAnimationViewCache to3;
                    // The start is a plain point cache, so the outline points are blended into a
                    // polygon shape. `_getGraphicsShape` then returns that polygon instead of the
                    // ring geometry.
                    if (from != null && from is IPointAnimationViewCache && to != null && to is ISunburstPointAnimationViewCache)
                    {
                        from2 = from as IPointAnimationViewCache;
                        to3 = to as ISunburstPointAnimationViewCache;
                        var ps = _AnimationTransformationUtility._scalePoints(scale, from2._getXs(), from2._getYs(), to3._getXs(), to3._getYs());
                        this._graphicsShape = new _PolygonGraphicsShape1(this, ps[0], ps[1], null);
                        if (scale == 1)
                        {
                            this._graphicsShape = null; // 直接动画结束后，使用本对象自己的属性
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scales only the ring thickness above the current inner radius. A percentage of 0 gives a
        /// radius equal to the inner radius, and 1 gives the cached radius. Origins that are not
        /// sunburst caches are ignored.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is ISunburstPointAnimationViewCache)
            {
                var s = origin as ISunburstPointAnimationViewCache;
                this._radius = (((s._getRadius() - this._innerRadius) * percentage) + this._innerRadius);
                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Adds an absolute pixel offset to the cached radius, so a negative value shrinks the
        /// segment.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is ISunburstPointAnimationViewCache)
            {
                var s = origin as ISunburstPointAnimationViewCache;
                this._radius = s._getRadius() + pixel;
                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// `rDiff` is half the ring thickness, and the ring grows outward and inward by `rDiff` per
        /// unit of percentage above 1. With radius 100 and inner radius 40, `rDiff` is 30.
        /// Percentage 2 gives 130 and 10, and percentage 3 gives 160 and an inner radius clamped
        /// from -20 to 0.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage)
        {
            double rDiff = (this._radius - this._innerRadius) * 0.5;
            double newR = this._radius + rDiff * (percentage - 1),
              newR0 = Math.max(this._innerRadius - rDiff * (percentage - 1), 0);

            return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(
              this._center.x,
              this._center.y,
              this._radius,
              this._innerRadius,
              newR,
              newR0,
              this._startAngle,
              this._sweepAngle,
              null
            );
        }

        /// <summary>
        /// Splits the pixel amount evenly between outward and inward growth. For example, 20 pixels
        /// on radius 100 and inner radius 5 gives 110 and max(-5, 0) = 0.
        /// </summary>
        public IPath _getRipplePathByPixel(double pixel)
        {
            var newR = this._radius + pixel * 0.5;
            var newR0 = Math.max(this._innerRadius - pixel * 0.5, 0);
            return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(
              this._center.x,
              this._center.y,
              this._radius,
              this._innerRadius,
              newR,
              newR0,
              this._startAngle,
              this._sweepAngle,
              null
            );
        }

        /// <summary>
        /// Built from the current fields, so the shape reflects any animated geometry.
        /// </summary>
        public override IShape _shape()
        {
            return new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
        }

        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "_DisplayablePipeLine": return _pipeLine;
                default: return base.queryInterface(name);
            }
        }

        /// <summary>
        /// Collects points along the outer arc, then along the inner arc, or just the center when
        /// there is no inner radius. A zero sweep is replaced by 1 so the step is nonzero and both
        /// loops advance. Sweeps above 24 are split into about 24 or 26 steps. Smaller sweeps use
        /// one step, which yields the start and end angles.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var startAngle = this._getStartAngle();
            double sweep = this._getSweepAngle();
            if (sweep == 0)
            {
                sweep = 1;
            }
            double step = sweep;
            if (sweep > 25)
            {
                step = sweep / 26;
            }
            else if (sweep > 24)
            {
                step = sweep / 24;
            }

            var center = this._getCenter();
            var adornerPoints = new List<IPoint>();
            var radius = this._getRadius();
            for (var angle = startAngle; angle <= startAngle + sweep; angle += step)
            {
                ArrayExtension.push(adornerPoints,
                  DrawingFactory.buildPoint(
                    center.x + Math.cos(angle) * radius,
                    center.y + Math.sin(angle) * radius));
            }

            var innerRadius = this._getInnerRadius();
            // With no hole, the segment is a wedge, so its apex at the center stands in for the
            // inner arc.
            if (innerRadius == 0)
            {
                ArrayExtension.push(adornerPoints, this._getCenter().clone());
            }
            else
            {
                for (var angle = startAngle; angle <= startAngle + sweep; angle += step)
                {
                    ArrayExtension.push(adornerPoints,
                      DrawingFactory.buildPoint(
                        center.x + Math.cos(angle) * innerRadius,
                        center.y + Math.sin(angle) * innerRadius));
                }
            }
            return adornerPoints;
        }

        /// <summary>
        /// Nodes deeper than the first level that have no key get no view. Every child shares this
        /// view's owner and has this view as its parent.
        /// </summary>
        protected override IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel)
        {
            if (dataModel._depth() > 1 && dataModel.key == null) return null;
            return new _SunburstPointView<TOwnerView>(this._owner, this, dataModel);
        }

        public void layout(IPoint center, double radius, double innerRadius, double startAngle, double sweep)
        {
            this._center = center;
            this._radius = radius;
            this._innerRadius = innerRadius;
            this._startAngle = startAngle;
            this._sweepAngle = sweep;
            // The end angle is passed as start plus sweep. The 40 is the point count of the
            // outline stored through `_setXs` and `_setYs`.
            var polygon = _GraphicsUtility.createPtsFromRadialBar(this._getStartAngle(), this._getSweepAngle() + this._getStartAngle(), this._getRadius(), this._getInnerRadius(), this._getCenter(), 40);
            this._setXs(polygon._xs);
            this._setYs(polygon._ys);
            this._afterShapeChanged();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The pipeline's flush leads back to `_draw`, which does the actual drawing.
            this._pipeLine._flush(render, context);
        }

        public void _draw(IRender render, IRenderContext context)
        {
            // Draws the morph polygon during a point-to-segment animation, and this segment's own
            // donut otherwise.
            this._getGraphicsShape()._drawShape(render, context);
        }

        public bool _cutOff()
        {
            return false;
        }

        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabel = this._dataLabel();
            // Returns null when the point has no data label, so no label view exists.
            return dataLabel != null ? new _SunburstPointDataLabelView<_SunburstPointView<TOwnerView>, IPlotConfigTextOption>(this, dataLabel, option) : null;
        }

        /// <summary>
        /// Only views on the queried z-level are tested, and only while visible. A non-null
        /// prediction can still reject a hit that lies inside the shape.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this._isVisible())
            {
                if (this._pipeLine.contains(point))
                {
                    var hitTestResult = this._createPointHitTestResult(point, null);
                    if (prediction != null && !prediction.predicate(hitTestResult))
                    {
                        return null;
                    }
                    else
                    {
                        return hitTestResult;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Culls only when a policy exists and explicitly returns false.
        /// </summary>
        private bool _isCullingByPolicy()
        {
            var policy = this._owner._getPointVisibilityPolicy();
            if (policy != null)
            {
                if (policy._shouldVisible(this) == false)
                {
                    return true;
                }
            }
            return false;
        }

        public ISunburstPointView _getParentPointView()
        {
            return this._parentPointView;
        }

        /// <summary>
        /// Pre-order walk: this node, then its children in order. Cancellation is checked when each
        /// node is entered, so after a callback sets `_cancel` every remaining node returns without
        /// calling back.
        /// </summary>
        public void _traversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            if (context != null && context._cancel) return;
            callback(this, context);

            foreach (var child in this._children)
            {
                ((ISunburstPointView)child)._traversePointView(callback, context);
            }
        }

        /// <summary>
        /// Post-order walk over the children from last to first, visiting each child's subtree
        /// before calling back for this node. There is no cancellation check here.
        /// </summary>
        public void _deepLastTraversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context)
        {
            foreach (var child in ArrayExtension.reverse(ArrayExtension.slice(this._children)))
            {
                ((ISunburstPointView)child)._deepLastTraversePointView(callback, context);
            }
            callback(this, context);
        }

        /// <summary>
        /// Checks ancestors first, so hiding a parent hides its whole subtree before the policy or
        /// base visibility is consulted.
        /// </summary>
        public override bool _isVisible()
        {
            if (this._parentPointView != null)
            {
                if (this._parentPointView._isVisible() == false)
                {
                    return false;
                }
            }

            if (this._isCullingByPolicy())
            {
                return false;
            }

            return base._isVisible();
        }
        /// <summary>
        /// Compares squared distances, so points exactly on either radius count as inside. The
        /// angular test then accepts a point when it lies within half the sweep of the segment's
        /// middle angle.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var dx = x - this._getCenter().x;
            var dy = y - this._getCenter().y;
            var d = dx * dx + dy * dy;
            var r = this._getRadius() * this._getRadius();
            var innerR = this._getInnerRadius() * this._getInnerRadius();
            if (d > r) { return false; }
            if (d < innerR) { return false; }

            var sweep = _Utility._arc2Angle(this._getSweepAngle()) / 2;
            var center = _Utility._normalizeAngle(_Utility._arc2Angle(this._getStartAngle()) + sweep);

            var pointer = _Utility._arc2Angle(Math.atan2(dy, dx));
            // The difference is normalized before its absolute value is compared, so the test does
            // not depend on how the angles are offset by full turns. For example, with start 0 and
            // sweep 90, the middle is 45, and a pointer at 60 differs by 15, which is within 45.
            if (Math.abs(_Utility._normalizeAngle(center - pointer)) > sweep) return false;

            return true;
        }
    }
}
