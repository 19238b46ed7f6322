/*
 * Lays out, draws, animates and hit-tests one bar of a radial bar chart as a donut segment around
 * a center point. _layoutContent maps the point's two domains through the axis scales into a
 * center, an outer and inner radius, a start angle and a sweep, which it stores in the _background
 * fields and _point. The _get accessors read those fields back, and the update and scale
 * animations overwrite them frame by frame. Drawing, hit testing, adorners and trackers all derive
 * their geometry from these fields, and they route through the plot's point space policy when one
 * exists. The built outline is cached in _viewPath, and the shown writers call _afterShapeChanged
 * after each change so the cache is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// The view acts as its own donut graphics shape and its own radial model, so renderers and
    /// animations read the segment through the accessor methods below rather than through a
    /// separate shape object.
    /// </summary>
    public class _BarRadialCartesianPointView<TDefinition, TOwnerView, TData> : _BaseBarCartesianPointView<TDefinition, TOwnerView, TData>, IBarRadialCartesianPointView, IUpdateAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1, IRadialCartesianPointModel
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        /// <summary>
        /// Used only when a zero-sweep segment needs its sweep chosen in _layoutContent; it is null
        /// when the supplied layout does not implement IBarDonutDataPointViewLayout.
        /// </summary>
        private readonly IBarDonutDataPointViewLayout m_pointViewLayout;

        /// <summary>
        /// Per-point override of the outward center offset; while it is null, _layoutContent uses
        /// the group's x offset instead.
        /// </summary>
        private double? _radialOffset = null;
        public double? radialOffset { get { return _radialOffset; } set { _radialOffset = value; } }

        /// <summary>
        /// Polygon that replaces the donut while morphing from a generic cartesian cache; null
        /// means the view draws itself.
        /// </summary>
        private IPolygonGraphicsShape1 _graphicsShape1;
        /// <summary>
        /// Segment geometry in plot pixels and radians; set by _layoutContent, overwritten by
        /// animations and read through the _get accessors.
        /// </summary>
        private double _backgroundRadius;
        private double _backgroundInnerRadius;
        private double _backgroundStartAngle;
        private double _backgroundSweepAngle;
        /// <summary>
        /// Outline cached by calcPath; cleared in _afterShapeChanged so the next read rebuilds it
        /// from the current fields.
        /// </summary>
        private IPath _viewPath;

        protected override void _setRuleActionValue(string property, object value)
        {
            // A null rule value clears the override so layout falls back to the group offset;
            // every other property is handled by the base.
            if (property == "radialOffset")
                this.radialOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
            else
                base._setRuleActionValue(property, value);
        }

        /// <summary>
        /// Segment center; it stays at the origin until layout or an update animation moves it.
        /// </summary>
        private IPoint _point = DrawingFactory.buildPoint(0, 0);

        public _BarRadialCartesianPointView(TOwnerView ownerView, TData data, int index,IQueryInterface pointViewLayout) :base(ownerView,data,index) {
            m_pointViewLayout = pointViewLayout as IBarDonutDataPointViewLayout;
        }

        /// <summary>
        /// Returns the morph polygon while one exists, otherwise the view itself, whose _drawShape
        /// then draws the donut.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            if (this._graphicsShape1 == null)
            {
                return this;
            }
            return this._graphicsShape1;
        }
        public IPoint _getCenter() {
            return this._point;
        }
        public double _getRadius() {
            return this._backgroundRadius;
        }
        public double _getInnerRadius() {
            return this._backgroundInnerRadius;
        }
        public double _getStartAngle() {
            return this._backgroundStartAngle;
        }
        
        public double _getSweepAngle() {
            return this._backgroundSweepAngle;
        }

        /// <summary>
        /// The computed style with the point's external style layered on top; it is recomputed on
        /// each call.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
           var style = this._calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }
        public IRegion _getClippingRegion()
        {
            return _getClipping();
        }
        /// <summary>
        /// Draws inside its own transform scope with the style cleared and reapplied, so no style
        /// from a previous shape leaks into this segment.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, _getStyle(context));
            IPath path = this.calcPath();
            var gradientFillDirection = _getPlotDefinition()._plotConfigOption.gradientFillDirection;
            var oldColor = render.fill;
            // With a radial gradient fill and a direction other than None, the stops are remapped
            // to radii: ToInner spans the inner to the outer radius, and any other direction spans
            // 0 to the outer radius. The gradient is then rebuilt centered at (0.5, 0.5) with
            // radius 0.5.
            if (gradientFillDirection != null && gradientFillDirection != GradientFillDirection.None && oldColor is _RadialGradientColor)
            {
                var colorStops = _GradientColorUtility._calcColorStopWithRadius((oldColor as _RadialGradientColor).colorStops, gradientFillDirection == GradientFillDirection.ToInner ? _backgroundInnerRadius : 0, _backgroundRadius);
                var p = DrawingFactory.buildPoint(0.5, 0.5);
                render.fill = new _RadialGradientColor(p, 0.5, p, 0.5, colorStops);

                // A full-turn ring of zero thickness is drawn directly as a donut, which skips the
                // clipped ellipse.
                if (_backgroundSweepAngle >= Math.PI * 2 && _backgroundRadius == _backgroundInnerRadius)
                {
                    render.drawDonut(_point.x, _point.y, _backgroundRadius, _backgroundInnerRadius, _backgroundStartAngle, _backgroundSweepAngle, null, null);
                }
                else
                {
                    // The clip is the cached outline, or a plain donut segment when no path
                    // exists. Filling a circle of the full outer radius through this clip lays the
                    // gradient across the whole circle instead of only the segment's bounds.
                    IClippingRegion region = path != null ? _RegionBuilder.defaultRegionBuilder.buildPathRegion(path) : _RegionBuilder.defaultRegionBuilder.buildPathRegion(_PathBuilder._defaultPathBuilder._buildDonutSegment(_point.x, _point.y, _backgroundRadius, _backgroundInnerRadius, _backgroundStartAngle, _backgroundSweepAngle));

                    render.beginTransform();
                    render.stroke = _CssColor._none();
                    render.drawEllipse(_point.x, _point.y, _backgroundRadius, _backgroundRadius, region, null);
                    render.restoreTransform();
                    // Fill is cleared so the outline drawn next does not paint over the gradient
                    // fill.
                    render.fill = _CssColor._none();

                    if (path != null)
                    {
                        render.drawPath(path, PathFillType.Winding, LineCap.Butt, LineJoin.Miter, null, null);
                    }
                    else
                    {
                        render.drawDonut(_point.x, _point.y, _backgroundRadius, _backgroundInnerRadius, _backgroundStartAngle, _backgroundSweepAngle, null, null);
                    }
                }
            } 
            else
            {
                // Without a gradient, the cached path is drawn; the renderer's donut primitive is
                // used when no path could be built.
                if (path != null) {
                render.drawPath(path, PathFillType.Winding, LineCap.Butt, LineJoin.Miter, null, null);
                }
                else {
                    render.drawDonut(_point.x, _point.y, _backgroundRadius, _backgroundInnerRadius, _backgroundStartAngle, _backgroundSweepAngle, null, null);
                }
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Builds the outline lazily. With a point space policy and more than one filtered point
        /// view, the policy builds a spaced segment. If there is no policy, only one view, or the
        /// policy returns null, a segment with border-radius corners is built from the current
        /// fields.
        /// </summary>
        private IPath calcPath()
        {
            if (this._viewPath == null)
            {
                double centerX = this._getCenter().x;
                double centerY = this._getCenter().y;
                double outerRadius = this._getRadius();
                double innerRadius = this._getInnerRadius();
                double startAngle = this._getStartAngle();
                double sweepAngle = this._getSweepAngle();
                var option = this._getBorderRadiusOption();
                var pointSpace = ((this._getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy());

                if (pointSpace != null && this._getPlotView()._filterPointViews().Count > 1)
                {
                    _viewPath = pointSpace._buildDonutSegmentWithSpace(centerX, centerY, outerRadius, innerRadius, startAngle, sweepAngle, option);
                }
                if (_viewPath == null)
                    _viewPath = _PathUtility._buildDonutSegmentWithBorderRadius(centerX, centerY, outerRadius, innerRadius, startAngle, sweepAngle, option);
            }
            return this._viewPath;
        }

        /// <summary>
        /// Snapshots the current geometry into a new cache on each call; update animations use it
        /// as their from or to state.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _BarRadialCartesianPointAnimationViewCache(this);
        }

        /// <summary>
        /// Advances an update animation to progress scale by writing the geometry fields. A
        /// transition that has only a from state, or neither state, changes nothing.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from,IAnimationViewCache to, double scale)
        {
            if (from == null && to == null) return;

            // Entering with no previous state, the bar grows from one edge. When swapped, the
            // thickness r = (outer - inner) * scale grows from the outer edge inward if
            // _isPositive() equals _reversed(), and from the inner edge outward otherwise; the
            // other radius keeps its current value.
            if (from == null && to != null)
            {
                if (!(to is IBarRadialCartesianPointAnimationViewCache))
                    return;
                IBarRadialCartesianPointAnimationViewCache toCache = to as IBarRadialCartesianPointAnimationViewCache;
                if (this._getSwapAxes())
                {
                    double r = (toCache._getRadius() - toCache._getInnerRadius()) * scale;

                    if (_isPositive() == _reversed())
                    {
                        this._backgroundInnerRadius = toCache._getRadius() - r;
                    }
                    else
                    {
                        this._backgroundRadius = toCache._getInnerRadius() + r;
                    }
                }
                else
                {
                    // Unswapped, the sweep grows instead. When _isPositive() equals _reversed(),
                    // the start angle moves so the end angle stays fixed. Example: a target start
                    // of 0, sweep 1 and scale 0.25 give start 0.75 and sweep 0.25, still ending at
                    // 1.
                    if (_isPositive() == _reversed())
                    {
                        this._backgroundStartAngle = toCache._getStartAngle() + toCache._getSweepAngle() * (1 - scale);
                    }
                    this._backgroundSweepAngle = toCache._getSweepAngle() * scale;
                }
                this._afterShapeChanged();
                return;
            }

            if (from != null && to == null)
                return;

            if (from != null && to != null)
            {
                // When both caches are radial, the center, both radii and both angles are
                // interpolated independently by scale.
                if (from is IBarRadialCartesianPointAnimationViewCache && to is IBarRadialCartesianPointAnimationViewCache)
                {
                    IBarRadialCartesianPointAnimationViewCache fromCache = from as IBarRadialCartesianPointAnimationViewCache;
                    IBarRadialCartesianPointAnimationViewCache toCache = to as IBarRadialCartesianPointAnimationViewCache;

                    this._point = _TypeConvertHelper._interpolatePoint(fromCache._getCenter(), toCache._getCenter(), scale);
                    this._backgroundRadius = _TypeConvertHelper._interpolateNumber(fromCache._getRadius(), toCache._getRadius(), scale);
                    this._backgroundInnerRadius = _TypeConvertHelper._interpolateNumber(fromCache._getInnerRadius(), toCache._getInnerRadius(), scale);
                    this._backgroundSweepAngle = _TypeConvertHelper._interpolateNumber(fromCache._getSweepAngle(), toCache._getSweepAngle(), scale);
                    this._backgroundStartAngle = _TypeConvertHelper._interpolateNumber(fromCache._getStartAngle(), toCache._getStartAngle(), scale);

                    this._afterShapeChanged();
                    return;
                }

                // When both caches are generic cartesian ones, the view morphs between their
                // outline point lists through a polygon for scale in [0, 1). Any other scale drops
                // the polygon so the donut is drawn again. This branch changes neither the
                // geometry fields nor the path cache.
                if (from is ICartesianPointAnimationViewCache && to is ICartesianPointAnimationViewCache)
                {
                    ICartesianPointAnimationViewCache fromCache = from as ICartesianPointAnimationViewCache;
                    ICartesianPointAnimationViewCache toCache = to as ICartesianPointAnimationViewCache;

                    List<List<double>> polygonPonts;
                    if (scale >= 0 && scale < 1)
                    {
                        polygonPonts = _AnimationTransformationUtility._scalePoints(scale, fromCache._getXs(), fromCache._getYs(), toCache._getXs(), toCache._getYs());
                        _graphicsShape1 = new _PolygonGraphicsShape1(this, polygonPonts[0], polygonPonts[1], null);
                    }
                    else
                    {
                        _graphicsShape1 = null;
                    }
                }
            }
        }

        /// <summary>
        /// Grows the outer radius from the origin's inner radius by percentage, where 0 leaves only
        /// the inner edge and 1 gives the full bar. It is skipped when the current shape has NaN or
        /// negative values. Example: inner 20, outer 60 and percentage 0.5 give outer 40.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is IBarRadialCartesianPointAnimationViewCache)
            {
                if (!this._shouldShowAnimation(this._calculateDonutShapeInfo(this._getCenter().x, this._getCenter().y, this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle())))
                {
                    return;
                }

                IBarRadialCartesianPointAnimationViewCache _origin = origin as IBarRadialCartesianPointAnimationViewCache;

                var pointSpace = ((this._getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy());

                // With a space policy, the origin is first converted to its spaced form and the
                // grown radius is computed there. The result is then converted back to unspaced
                // terms, so the stored radius matches the other fields.
                if (pointSpace != null)
                {
                    IDonutShape originShape = this._calculateDonutShapeInfo(_origin._getCenter().x, _origin._getCenter().y, _origin._getRadius(), _origin._getInnerRadius(), _origin._getStartAngle(), _origin._getSweepAngle());
                    IDonutShape shape = pointSpace._calculateDonutShapeInfoBeforeSpace(originShape.center.x, originShape.center.y, originShape.innerRadius + (originShape.radius - originShape.innerRadius) * percentage, originShape.innerRadius, originShape.startAngle, originShape.sweepAngle);

                    _backgroundRadius = shape.radius;
                }
                else
                {
                    _backgroundRadius =_origin._getInnerRadius() + (_origin._getRadius() - _origin._getInnerRadius()) * percentage;
                }
                this._afterShapeChanged();

            }

        }

        /// <summary>
        /// Sets the outer radius to the origin's outer radius plus pixel, so a negative pixel
        /// shrinks it. It uses the same validity check as the percentage variant.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is IBarRadialCartesianPointAnimationViewCache)
            {
                if (!this._shouldShowAnimation(this._calculateDonutShapeInfo(this._getCenter().x, this._getCenter().y, this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle())))
                {
                    return;
                }

                var _origin = origin as IBarRadialCartesianPointAnimationViewCache;

                _backgroundRadius = _origin._getRadius() + pixel;

                this._afterShapeChanged();

            }
        }

        /// <summary>
        /// Builds a ripple ring. step is half the spaced thickness, and each edge moves outward or
        /// inward by step * (percentage - 1), with the inner edge clamped at 0. Example: radius 60
        /// and inner 20 give step 20; percentage 2 yields outer 80 and inner 0, and percentage 1
        /// yields the shape itself.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage)
        {
            var rect = _calculateDonutShapeInfo(_point.x, _point.y, _backgroundRadius, _backgroundInnerRadius, _backgroundStartAngle, _backgroundSweepAngle);

            double step = (rect.radius - rect.innerRadius) * 0.5;

            return _buildDonutSegmentRing(rect, rect.radius + step * (percentage - 1), Math.Max(rect.innerRadius - step * (percentage - 1), 0));
        }

        /// <summary>
        /// Pixel variant: each edge moves by half of pixel, so pixel 10 widens the outer edge by 5
        /// and pulls the inner edge in by 5, stopping at 0.
        /// </summary>
        public IPath _getRipplePathByPixel(double pixel)
        {
            var shape = this._calculateDonutShapeInfo(_point.x, _point.y, _backgroundRadius, _backgroundInnerRadius, _backgroundStartAngle, _backgroundSweepAngle);
            return this._buildDonutSegmentRing(shape, shape.radius + pixel * 0.5, Math.Max(shape.innerRadius - pixel * 0.5, 0));
        }

        /// <summary>
        /// Builds the path between the current segment and a ring with the given radii and the same
        /// angles. With a space policy, the radii arrive in spaced terms and are converted back
        /// before the policy applies spacing to the ring.
        /// </summary>
        private IPath _buildDonutSegmentRing(IDonutShape shape, double outerRadius, double innerRadius)
        {
            var pointSpace = ((this._getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy());
            var option = _getBorderRadiusOption();
            if (pointSpace != null)
            {
                IDonutShape donutShape = pointSpace._calculateDonutShapeInfoBeforeSpace(shape.center.x, shape.center.y, outerRadius, innerRadius, shape.startAngle, shape.sweepAngle);
                return pointSpace._buildDonutSegmentRingWithSpace(this._point.x, this._point.y, this._backgroundRadius, this._backgroundInnerRadius, donutShape.radius, donutShape.innerRadius, _backgroundStartAngle, _backgroundSweepAngle, option);
            }
            return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(this._point.x, this._point.y, this._backgroundRadius, this._backgroundInnerRadius, outerRadius, innerRadius, _backgroundStartAngle, _backgroundSweepAngle, option);
        }

        /// <summary>
        /// Samples adorner points along the segment. frameNum is 3 for sweeps above 5π/3, 2 for
        /// sweeps above 2 radians, and 1 otherwise. frameNum + 1 evenly spaced angles are sampled
        /// on the outer arc, then on the inner arc, or only the center when the inner radius is 0.
        /// Example: sweep π gives frameNum 2 and three outer points at the start, middle and end.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations() {
            var pointSpace = ((this._getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy());

            IPoint center = this._getCenter();
            double radius = this._getRadius();
            double innerRadius = this._getInnerRadius();
            double startAngle = this._getStartAngle();
            double sweepAngle = this._getSweepAngle();
            // A zero sweep is treated as 1 radian, so the sampled points spread across an arc
            // instead of collapsing onto one angle.
            if (sweepAngle == 0)
            {
                sweepAngle = 1;
            }

            double frameNum = 1;
            if (sweepAngle > Math.PI * 2 - Math.PI / 3)
            {
                frameNum = 3;
            }
            else if (sweepAngle > 2)
            {
                frameNum = 2;
            }
            List<IPoint> pts = new List<IPoint>();
            for (double i = 0; i <= frameNum; i++)
            {
                var a = startAngle + (i / frameNum) * sweepAngle;
                pts.Add(_getAdornerLocationPoint(a, radius, pointSpace, center, radius, innerRadius, startAngle, sweepAngle));
            }
            if (innerRadius == 0)
            {
                // Distance 0 at the mid angle gives the center, or the policy's spaced position
                // for it.
                pts.Add(_getAdornerLocationPoint(startAngle + sweepAngle / 2, 0, pointSpace, center, radius, innerRadius, startAngle, sweepAngle));
            }
            else
            {
                for (double i = 0; i <= frameNum; i++)
                {
                    var a = startAngle + (i / frameNum) * sweepAngle;
                    pts.Add(_getAdornerLocationPoint(a, innerRadius, pointSpace, center, radius, innerRadius, startAngle, sweepAngle));
                }
            }
            return pts;
        }

        /// <summary>
        /// Converts polar coordinates to screen coordinates. The policy places the point on the
        /// spaced segment; without a policy the point is center + (cos, sin) * distance.
        /// </summary>
        private IPoint _getAdornerLocationPoint(double angle, double distance, IPointSpacePolicy pointSpace, IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            if (pointSpace != null)
            {
                return pointSpace._getPointCoordOnDonutShapeWithSpace(angle, distance, center.x, center.y, radius, innerRadius, startAngle, sweepAngle);
            }
            return DrawingFactory.buildPoint(center.x + Math.Cos(angle) * distance, center.y + Math.Sin(angle) * distance);
        }

        /// <summary>
        /// Hidden when the policy's path has no commands or the radius is negative; otherwise the
        /// base rule decides.
        /// </summary>
        public override bool _isVisible()
        {
            var spolicy = (this._getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            IPath path = this.calcPath();

            if (spolicy != null)
            {
                if (path != null  && path.commands.Count == 0)
                {
                    return false;
                }
            }
            if (this._getRadius() < 0)
            {
                return false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// Unlike _getAdornerLocationPoint, a null result from the policy falls back to the plain
        /// polar conversion.
        /// </summary>
        public IPoint _getPointCoordOnDonutShape(double pointAngle, double pointRadius) {
            IPoint pos = null;
            var pointSpace = ((this._getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy());

            if (pointSpace != null)
            {
                pos =  pointSpace._getPointCoordOnDonutShapeWithSpace(pointAngle, pointRadius, this._getCenter().x, this._getCenter().y, this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
            }


            if (pos == null)
            {
                pos = DrawingFactory.buildPoint(this._getCenter().x + (Math.Cos(pointAngle) * pointRadius), this._getCenter().y + (Math.Sin(pointAngle) * pointRadius));
            }
            return pos;
        }

        /// <summary>
        /// Hit-tests in the spaced geometry. The squared distance must lie between the squared
        /// inner and outer radii. The point's angle must then be within half the sweep of the mid
        /// angle, with both wrapped to [-180, 180) degrees by mod. Example: start 0 and sweep π/2
        /// give a half sweep of 45° and a mid angle of 45°, so a point at 30° differs by 15° and
        /// hits.
        /// </summary>
        public bool _checkRadialBarContains(IPoint point, IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            var donutInfo = _calculateDonutShapeInfo(center.x, center.y, radius, innerRadius, startAngle, sweepAngle);
            if (!this._shouldShowAnimation(donutInfo))
                return false;
            double xOffsets = point.x - donutInfo.center.x;
            double yOffset = point.y - donutInfo.center.y;
            double distanceSquared = xOffsets * xOffsets + yOffset * yOffset;
            double innerRadiusSquared = donutInfo.innerRadius * donutInfo.innerRadius;
            double radiusSquared = donutInfo.radius * donutInfo.radius;
            // Half of the sweep in degrees, that is sweepAngle * 180 / π / 2.
            double sweepAnglearc = donutInfo.sweepAngle * 90 / Math.PI;
            if (distanceSquared < innerRadiusSquared || distanceSquared > radiusSquared)
            {
                return false;
            }
            else
            {
                var sweepArc = this.mod(donutInfo.startAngle * 180 / Math.PI + sweepAnglearc);
                var arc2 = Math.Atan2(yOffset, xOffsets) * 180 / Math.PI;
                return Math.Abs(this.mod(sweepArc - arc2)) <= sweepAnglearc;
            }
        }

        /// <summary>
        /// Returns the shape after point spacing when a policy exists, and the raw geometry
        /// unchanged otherwise.
        /// </summary>
        public IDonutShape _calculateDonutShapeInfo(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle)
        {
            var spolicy = (this._getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            if (spolicy != null)
            {
                return spolicy._calculateDonutShapeInfoAfterSpace(viewCenterX, viewCenterY, viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
            }
            return new _DonutShape(DrawingFactory.buildPoint(viewCenterX, viewCenterY), viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
        }

        /// <summary>
        /// Rejects a shape with a null center, any NaN field or a negative radius. It gates the
        /// scale animations and makes hit tests miss.
        /// </summary>
        private bool _shouldShowAnimation(IDonutShape shape)
        {
            if (shape.center == null
                                        || double.IsNaN(shape.center.x) || double.IsNaN(shape.center.y)
                                        || double.IsNaN(shape.radius) || double.IsNaN(shape.innerRadius)
                                        || double.IsNaN(shape.startAngle) || double.IsNaN(shape.sweepAngle))
            {
                return false;
            }

            if (shape.radius < 0 || shape.innerRadius < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reports the geometry after spacing rather than the raw fields.
        /// </summary>
        public override IShape _shape()
        {
            return this._calculateDonutShapeInfo(this._getCenter().x, this._getCenter().y, this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
        }

        /// <summary>
        /// Wraps degrees into [-180, 180). The extra step is needed because C#'s % keeps the sign
        /// of a negative dividend. Example: -400 gives -220 % 360 - 180 = -400, and adding 360
        /// gives -40.
        /// </summary>
        private double mod(double a) {
            var result = (a + 180) % 360 - 180;
            if (result < -180)
            {
                result += 360;
            }
            return result;
        }



        /// <summary>
        /// Drawing delegates to the polygon during a morph, and to this view's _drawShape
        /// otherwise.
        /// </summary>
        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// Outline x coordinates, sampled on first use and cached in _xs; both lists are filled
        /// together from one polyline so x and y stay paired.
        /// </summary>
        public override List<double> _getXs()
        {
            if (this._xs == null)
            {
                this.initializeXYs();
            }
            return this._xs;
        }

        public override List<double> _getYs()
        {
            if (this._ys == null)
            {
                this.initializeXYs();
            }
            return this._ys;
        }

        private void initializeXYs() {
            var polyline = this.createPolyline();
            _setXs(polyline._xs);
            _setYs(polyline._ys);
        }

        /// <summary>
        /// Drops the cached path before the base handling, so the next calcPath rebuilds it from
        /// the changed fields.
        /// </summary>
        protected override void _afterShapeChanged()
        {
            this._viewPath = null;
            base._afterShapeChanged();
        }

        /// <summary>
        /// Samples the outline from the cached path using the per-command coefficient map. When no
        /// path exists, it samples the radial bar geometry directly, with the end angle start +
        /// sweep.
        /// </summary>
        private IPolyline createPolyline() {
            var path = this.calcPath();
            if (path != null)
            {
                _Map<PathCommandType, double> coefficientDic = new_PathCoefficientDic();
                return _PathUtility._createPtsFromPath(path, 40, coefficientDic);
            }
            else
            {
                 return _GraphicsUtility.createPtsFromRadialBar(this._getStartAngle(), this._getSweepAngle()+ this._getStartAngle(), this._getRadius(), this._getInnerRadius(), this._getCenter(), 40);
            }
        }

        /// <summary>
        /// Builds a fresh coefficient map on each call, with entries for six path command types.
        /// </summary>
        private _Map<PathCommandType, double> new_PathCoefficientDic()
        {
            _Map<PathCommandType, double> coefficientDic = new _Map<PathCommandType, double>();
            coefficientDic._set(PathCommandType.AddArc, 0);
            coefficientDic._set(PathCommandType.AddLineTo, 1);
            coefficientDic._set(PathCommandType.AddQuadTo, 1);
            coefficientDic._set(PathCommandType.AddCubicTo, 7);
            coefficientDic._set(PathCommandType.DrawQuad, 1);
            coefficientDic._set(PathCommandType.DrawTo, 0);
            return coefficientDic;
        }
        
        /// <summary>
        /// Maps the x domain (the radial band) and the y domain (the angular span) through the axis
        /// scales into segment geometry. Any null or NaN scaled bound hides the point; otherwise
        /// the view adds itself to the plot's visual views and becomes visible.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context) {
            base._layoutContent(render,context);

            var yDomainValues = this._getYDomainValues();

            var cartesianGroupView = _getCartesianGroupView();
            var xDomainValues = this._getXDomainValues();
            

            var plot = _getPlotView() as IBarCartesianPlotView;

            var xAxis = cartesianGroupView._xAxisView();
            var yAxis = cartesianGroupView._yAxisView();

            double? _min = xAxis._scaleModel._value(xDomainValues._min);
            double? _max = xAxis._scaleModel._value(xDomainValues._max);
            double? _yMin = yAxis._scaleModel._value(yDomainValues._min);
            double? _yMax = yAxis._scaleModel._value(yDomainValues._max);

            if (_min != null && _max != null && _yMin != null && _yMax != null && !(double.IsNaN(_min.Value) || double.IsNaN(_max.Value) || double.IsNaN(_yMin.Value) || double.IsNaN(_yMax.Value)))
            {
                // The x position is the midpoint of the raw x domain; for example, 2 and 4 give 3.
                if (xDomainValues._min != null && xDomainValues._max != null)
                {
                    var min = _Utility._toNonNullNumber(xDomainValues._min, 0);
                    var max = _Utility._toNonNullNumber(xDomainValues._max,0);
                    this._setXPos(min + (max - min) / 2);
                }
                // Each pair is sorted so that reversed scales still give min below max. With
                // swapped axes, x supplies the angles and y supplies the radii.
                double innerRadius = Math.Min(_min.Value, _max.Value);
                double angle = Math.Min(_yMin.Value, _yMax.Value);
                double rightRadius = Math.Max(_min.Value, _max.Value);
                double rightAngle = Math.Max(_yMin.Value, _yMax.Value);
                if (this._getSwapAxes())
                {
                    var tempAngle = angle;
                    var tempRightAngle = rightAngle;
                    angle = innerRadius;
                    rightAngle = rightRadius;
                    innerRadius = tempAngle;
                    rightRadius = tempRightAngle;
                }
                var radius = rightRadius - innerRadius;
                var sweep = rightAngle - angle;

                // Unswapped, the thickness is at least 1 pixel.
                if (this._getSwapAxes() == false && radius < 1)
                {
                    radius = 1;
                }
                // The offset is a fraction of the thickness applied along the mid angle. Example:
                // offset 0.1, thickness 50 and mid angle 0 move the center 5 pixels right. The
                // per-point radialOffset takes priority over the group value, and null or NaN
                // means 0.
                double? xOffSets = radialOffset != null ? radialOffset : cartesianGroupView._getXOffset();
                if (xOffSets == null || double.IsNaN(xOffSets.Value))
                    xOffSets = 0;
                var offsetX = cartesianGroupView._cx() + xOffSets.Value * Math.Cos(angle + sweep / 2) * radius;
                var offsetY = cartesianGroupView._cy() + xOffSets.Value * Math.Sin(angle + sweep / 2) * radius;

                var isPie = plot._isPie();
                var xOffset = cartesianGroupView._getXOffset();
                // For pies, a positive group offset also shrinks the thickness by that fraction;
                // for example, 0.2 leaves 80%. The center offset above was already computed from
                // the unshrunk thickness.
                if ((xOffset != null && !double.IsNaN(xOffset.Value) && xOffset > 0)&& isPie)
                    radius = radius * (1 - xOffset.Value);
                IDonutShape donutShape = new _DonutShape(DrawingFactory.buildPoint(offsetX, offsetY), innerRadius + radius, innerRadius, angle, sweep
);
                //需要移动arc到指定的位置
                if (!_getSwapAxes())
                {
                    // A zero sweep whose y domain has equal, non-null bounds gets its sweep from
                    // the layout helper. The center offset is then recomputed along the new mid
                    // angle, while the start angle is kept.
                    if (yDomainValues._max == yDomainValues._min && yDomainValues._min != null && sweep == 0)
                    {
                        donutShape = m_pointViewLayout.layout(donutShape, _getSwapAxes());
                        offsetX = cartesianGroupView._cx() + xOffSets.Value * Math.Cos(angle + donutShape.sweepAngle / 2) * radius;
                        offsetY = cartesianGroupView._cy() + xOffSets.Value * Math.Sin(angle + donutShape.sweepAngle / 2) * radius;
                    }
                }

                this._point = DrawingFactory.buildPoint(offsetX, offsetY);
                // The outer radius uses the unclamped inner radius, while the stored inner radius
                // is clamped at 0.
                this._backgroundRadius = innerRadius + radius;
                this._backgroundInnerRadius = innerRadius < 0 ? 0 : innerRadius;
                this._backgroundStartAngle = angle;
                this._backgroundSweepAngle = donutShape.sweepAngle;
                cartesianGroupView._getCartesianPlotView()._visualViews.Add(this);
                this._visible = true;
            }
            else
            {
                this._visible = false;
            }
            // Runs on both branches, so the cached path is always rebuilt after a layout.
            this._afterShapeChanged();
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape() {
            return _RadialCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        /// <summary>
        /// Computes this bar's radial band in scale units, centered at the x scale value and
        /// shifted by its slot in the cluster. With size bars, gap = (minDistance*clusterWidth -
        /// width*size) / (size - 1) and xOffset = (width - minDistance*clusterWidth) / 2 + (width +
        /// gap) * barIndex. Example: minDistance 1, clusterWidth 0.8, width 0.2 and size 3 give gap
        /// 0.1 and offsets -0.3, 0 and 0.3.
        /// </summary>
        public override IDataDomain _getXDomainValues(double? widthRate = null)
        {
            var plot = _getPlotView() as IBarCartesianPlotView;

            var xValue = this._getCartesianGroupView()._getXScaleValue(this);

            var domain = new _DataDomain(2, 2);

            var barExtension = _BarExtension._barExtension(plot._cartesianCoordinateSystemView());

            var theSeriesView = (IBarCartesianSeriesView)this._owner;
            var cluster = theSeriesView._getCluster();

            var clusterWidth = plot.__getClusterWidth(_owner._getCartesianSeriesDataModel());

            // Falls back to the bar width when the plot has no valid cluster width.
            if (clusterWidth == null || double.IsNaN(clusterWidth.Value))
                clusterWidth = _getBarWidth();

            var width = plot._getWidth(barExtension._clusterCount(cluster), clusterWidth.Value);
            var halfWidth = plot._getWidth(barExtension._clusterCount(cluster), 1);

            // Without widths, the newly built domain is returned unchanged.
            if (width == null || halfWidth == null)
                return domain;

            var barIndex = theSeriesView._getBarIndexInCluster();

            double xOffset = 0;
            var size = barExtension._clusterCount(cluster);

            if (size > 1)
            {
                // minDistance defaults to 1 when the plot cannot supply one.
                var minDistance = plot._minDistanceInDimensionValues() ?? 1;

                var totalWidth = minDistance * clusterWidth.Value - width.Value * size;
                var singleBarWidth = totalWidth / (size - 1);

                xOffset = (width.Value - minDistance * clusterWidth.Value) * 0.5 + (width.Value + singleBarWidth) * barIndex;
            }

            // A missing x scale value gives null bounds, so the band has no extent.
            if (xValue == null)
            {
                domain._min = null;
                domain._max = null;
            }
            else
            {
                // Unswapped, the band starts halfWidth/2 below the slot center and is width long,
                // since max - min = width. halfWidth is the width computed for a cluster width of
                // 1.
                if (!_getSwapAxes())
                {
                    domain._min = xValue.Value + xOffset - (halfWidth.Value * 0.5);
                    domain._max = xValue.Value + xOffset + (width.Value - (halfWidth.Value - width.Value)) * 0.5;
                }
                else
                {
                    domain._min = _getMinXValue(xValue.Value, xOffset, width.Value, clusterWidth.Value);
                    domain._max = _getMaxXValue(xValue.Value, xOffset, width.Value, clusterWidth.Value);
                }
            }
            return domain;
        }

        /// <summary>
        /// Swapped band edges are centered at xValue + xOffset, shifted down by (1 - barWidth)/2,
        /// and extend width/2 each way. The method is virtual, so subclasses can override the band.
        /// </summary>
        protected virtual double _getMinXValue(double xValue, double xOffset, double width, double barWidth)
        {
            return xValue - (1 - barWidth) * 0.5 + xOffset - width * 0.5;
        }

        protected virtual double _getMaxXValue(double xValue, double xOffset, double width, double barWidth)
        {
            return xValue - (1 - barWidth) * 0.5 + xOffset + width * 0.5;
        }

        /// <summary>
        /// Collects trackers from every non-null option in the plot config. Options that yield null
        /// or nothing add none, and no options give an empty list.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            var result = new List<ITracker>();
            var trackersOption = this._getPlotDefinition()._plotConfigOption.trackers;
            if(trackersOption==null || trackersOption.Count == 0)
            {
                return result;
            }

            foreach (var trackerOption in trackersOption)
            {
                if (trackerOption != null)
                {
                    var trackers = this._getTrackersWithOption(trackerOption);
                    if (trackers != null && trackers.Count > 0)
                    {
                        trackers.ForEach(x => { result.Add(x); });
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Builds tracker lines from the spaced shape and the radial axis extent; the axis inner
        /// radius is a fraction that is multiplied by the axis radius. Unknown tracker types or
        /// data kinds return null.
        /// </summary>
        protected override List<ITracker> _getTrackersWithOption(ITrackerOption option)
        {
            _DonutShape shape = this._shape() as _DonutShape;

            var axis = this._getCartesianGroupView()._xAxisView() as IRadialAxisView;

            var innerRadius = axis._innerRadius * axis._radius;
            var radius = axis._radius;

            if (option.type == TrackerType.straightLine)
            {
                // Swapped, the straight line runs along the mid angle from the axis inner radius
                // to its outer radius. Unswapped, a circular track sits at the middle of the bar's
                // thickness and spans the whole axis sweep.
                if (this._getSwapAxes())
                {
                    // getIntervalPoint measures from straight up using (sin, -cos), so subtracting
                    // 3π/2 turns a standard angle a into (cos a, sin a). For example, a = 0 lands
                    // at center + (distance, 0).
                    var angle = this._getStartAngle() + this._getSweepAngle() / 2 - Math.PI * 3 / 2;
                    var intervalStart = this.getIntervalPoint(innerRadius, angle);
                    var intervalEnd = this.getIntervalPoint(radius, angle);

                    return new List<ITracker>() { new _TrackStraightLine(option,intervalStart,intervalEnd,shape) };

                }
                else
                {
                    var radiusTrack = this._getInnerRadius() + (this._getRadius() - this._getInnerRadius()) / 2;
                    return new List<ITracker>() { new _RadialTrackLine(option, this._getCenter().x, this._getCenter().y, radiusTrack, axis._startAngle(), axis._sweep, shape) };
                }
            }
            else if (option.type == TrackerType.cosmetic)
            {
                var data = this._data;
                if (data is ICartesianValuePointData)
                {
                    // A cosmetic tracker on value data marks the bar's value end: normally the
                    // outer radius or the end angle, and the inner radius or the start angle when
                    // the point is alternate.
                    if (!this._isAlternate())
                    {
                        if (this._getSwapAxes())
                        {
                            var r = this._getRadius();
                            return new List<ITracker>() { new _RadialTrackLine(option, this._getCenter().x, this._getCenter().y, r, axis._startAngle(), axis._sweep, shape) };
                        }
                        else
                        {
                            var angle = this._getStartAngle() + this._getSweepAngle() - Math.PI * 3 / 2;
                            var intervalStart = this.getIntervalPoint(innerRadius, angle);
                            var intervalEnd = this.getIntervalPoint(radius, angle);

                            return new List<ITracker>() { new _TrackStraightLine(option, intervalStart, intervalEnd, shape) };
                        }
                    }
                    else
                    {
                        if (this._getSwapAxes())
                        {
                            var r = this._getInnerRadius();
                            return new List<ITracker>() { new _RadialTrackLine(option, this._getCenter().x, this._getCenter().y, r, axis._startAngle(), axis._sweep, shape) };
                        }
                        else
                        {
                            var intervalStart = this.getIntervalPoint(innerRadius, this._getStartAngle() - Math.PI * 3 / 2);
                            var intervalEnd = this.getIntervalPoint(radius, this._getStartAngle() - Math.PI * 3 / 2);

                            return new List<ITracker>() { new _TrackStraightLine(option, intervalStart, intervalEnd, shape) };

                        }
                    }
                }
                else if(data is ICartesianRangeValuePointData)
                {
                    // Range data gets one tracker per end, each paired with the half of the bar
                    // nearest it. These are radial halves when swapped and angular halves
                    // otherwise; the end-angle line pairs with the second angular half.
                    _DonutShape shape1 = null, shape2 = null;

                    if (this._getSwapAxes())
                    {
                        shape1 = new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius() + (this._getRadius() - this._getInnerRadius()) / 2, this._getStartAngle(), this._getSweepAngle());
                        shape2 = new _DonutShape(this._getCenter(), this._getRadius() - (this._getRadius() - this._getInnerRadius()) / 2, this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());


                        return new List<ITracker> {
                            new _RadialTrackLine(option, this._getCenter().x, this._getCenter().y,this._getRadius() , axis._startAngle(), axis._sweep, shape1),
                            new _RadialTrackLine(option, this._getCenter().x, this._getCenter().y,this._getInnerRadius() , axis._startAngle(), axis._sweep, shape2)
                        };
                    }
                    else
                    {
                        var endAngle = this._getStartAngle() + this._getSweepAngle() - Math.PI * 3 / 2;


                        var intervalStart = this.getIntervalPoint(innerRadius, endAngle);
                        var intervalEnd = this.getIntervalPoint(radius, endAngle);
                        shape1 = new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle() + this._getSweepAngle() / 2, this._getSweepAngle() / 2);


                        var intervalStart1 = this.getIntervalPoint(innerRadius, this._getStartAngle() - Math.PI * 3 / 2);
                        var intervalEnd1 = this.getIntervalPoint(radius, this._getStartAngle() - Math.PI * 3 / 2);
                        shape2 = new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle() / 2);


                        return new List<ITracker> {
                            new _TrackStraightLine(option, intervalStart, intervalEnd, shape1),
                            new _TrackStraightLine(option, intervalStart1, intervalEnd1, shape2)
                        };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the point at distance along angle, measured clockwise from straight up in screen
        /// coordinates where y grows downward.
        /// </summary>
        private IPoint getIntervalPoint(double distance,double angle)
        {
            var x = this._getCenter().x + Math.Sin(angle) * distance;
            var y = this._getCenter().y - Math.Cos(angle) * distance;
            return DrawingFactory.buildPoint(x, y);
        }

        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            // The manager holds a single radial-bar attachment agent built around this view.
            return new _AttachmentAgentManager(new _AttachmentAgent[1] { new _CartesianRadialBarPointViewAttachmentAgent(this) });
        }
        /// <summary>
        /// Returns null when the point has no data label, so no label view is created.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option) {
            var dataLabel = this._dataLabel();

            if (dataLabel != null)
            {
                return new _BarRadialCartesianPointDataLabelView<_BarRadialCartesianPointView<TDefinition, TOwnerView, TData>, IPlotConfigTextOption>(this, dataLabel, option);
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Answers these three interface names with this view and passes any other name to the
        /// base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IUpdateAnimationGraphicsShapeView" || name == "IScaleAnimationGraphicsShapeView" || name == "IStaggerAnimationView")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Hit-tests screen coordinates through the spaced donut check, so invalid geometry never
        /// registers a hit.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            IPoint mousePoint = DrawingFactory.buildPoint(x, y);
            return this._checkRadialBarContains(mousePoint, this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
        }
    }
}
