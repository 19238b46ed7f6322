/*
 * Draws one data point of a bar series on a radial (polar) cartesian chart as a donut segment, and
 * handles its layout, animation, hit testing, trackers and adorners. _layoutContent maps the
 * point's x and y domain extents through the axis scale models into a center, outer and inner
 * radius, start angle and sweep angle, kept in private fields. Drawing, containment tests, ripple
 * paths and polyline sampling all read those fields, and _createPath caches the built outline in
 * _path until _afterShapeChanged clears it. Animations overwrite the geometry fields or set a
 * temporary polygon shape that _draw uses in place of the segment. When the plot supplies a point
 * space policy, shapes are converted between raw and spaced geometry before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarRadialCartesianPointView<TDefinition, TOwnerView, TData> : _BaseBarCartesianPointView<TDefinition, TOwnerView, TData>, IBarRadialCartesianPointView, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1, IGraphicsShape1, IWithStyle, IWithClipping, IRadialCartesianPointModel
         where TDefinition : class, ICartesianPlotDefinition
         where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
         where TData : class, ICartesianPointData
    {
        /// <summary>
        /// Handles the "radialOffset" rule property here and passes every other property to the
        /// base class; a null value clears the offset so layout falls back to the group's offset.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == "radialOffset")
            {
                radialOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                return;
            }
            base._setRuleActionValue(property, value);
        }

        /// <summary>
        /// Per-point offset of the segment's center along its mid angle, as a multiple of the
        /// segment's thickness; when not null it takes precedence over the cartesian group's x
        /// offset in _layoutContent.
        /// </summary>
        public double? radialOffset
        {
            get
            {
                return _radialOffset;
            }
            set
            {
                _radialOffset = value;
            }
        }

        /// <summary>
        /// Taken from the constructor's layout argument with an "as" cast, so it is null when that
        /// object does not implement IBarDonutDataPointViewLayout; only the zero-sweep case in
        /// _layoutContent calls it.
        /// </summary>
        private readonly IBarDonutDataPointViewLayout _pointViewLayout;

        public _BarRadialCartesianPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout) : base(ownerView, data, index)
        {
            _pointViewLayout = pointViewLayout as IBarDonutDataPointViewLayout;
        }

        /// <summary>
        /// Geometry of the segment. _layoutContent sets it, the animation methods overwrite it, and
        /// it is read by drawing, hit testing and trackers; angles are in radians and the center
        /// starts at (0, 0) until the first layout.
        /// </summary>
        private double? _radialOffset;
        private IPolygonGraphicsShape1 _polygonGraphicsShape;
        private IPoint _center = DrawingFactory.buildPoint(0, 0);
        private double _radius;
        private double _innerRadius;
        private double _startAngle;
        private double _sweepAngle;
        private IPath _path;

        /// <summary>
        /// Returns the morph polygon while an update animation between cartesian point caches is in
        /// progress, otherwise this view itself, so _draw switches between the two without further
        /// checks.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            if (_polygonGraphicsShape == null)
            {
                return this;
            }
            return _polygonGraphicsShape;
        }

        public IPoint _getCenter()
        {
            return _center;
        }

        public double _getRadius()
        {
            return _radius;
        }

        public double _getInnerRadius()
        {
            return _innerRadius;
        }

        public double _getStartAngle()
        {
            return _startAngle;
        }

        public double _getSweepAngle()
        {
            return _sweepAngle;
        }

        //IView接口
        public IStyle _getStyle(IRenderContext context)
        {
            var style = _calculateStyle(context);
            _applyDataPointExternalStyle(style);

            return style;
        }

        public IRegion _getClippingRegion()
        {
            return _getClipping();
        }

        /// <summary>
        /// Every path through this method pairs the opening beginTransform with restoreTransform,
        /// including the early return in the gradient branch.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            IPath path = _createPath();
            _StyleUtility._applyStyle(render, this._getStyle(context));
            GradientFillDirection? gradientFillDirection = _getPlotDefinition()._plotConfigOption.gradientFillDirection;
            IColor fill = render.fill;

            // The special gradient handling runs only when a non-default gradient direction is
            // configured and the applied fill is a radial gradient; any other fill goes straight
            // to the plain drawing at the end.
            if (gradientFillDirection != null && gradientFillDirection != GradientFillDirection.Default)
            {
                if (fill is _RadialGradientColor radialGradientColor)
                {
                    // Rebuilds the color stops over the radius range the segment covers, starting
                    // at the inner radius for the InnerRadius direction and at the center
                    // otherwise.
                    var colorStops = _GradientColorUtility._calcColorStopWithRadius(radialGradientColor.colorStops, gradientFillDirection == GradientFillDirection.InnerRadius ? this._innerRadius : 0, this._radius);
                    IPoint gradientCenter = DrawingFactory.buildPoint(0.5, 0.5);
                    render.fill = new _RadialGradientColor(gradientCenter, 0.5, gradientCenter, 0.5, colorStops);

                    // When outer and inner radius are equal and the sweep is at least a full turn,
                    // the donut is drawn directly with the gradient fill and no clipping.
                    if (this._radius == this._innerRadius && _sweepAngle >= _Utility._PI2)
                    {
                        render.drawDonut(_center.x, _center.y, this._radius, this._innerRadius, _startAngle, _sweepAngle);
                    }
                    else
                    {
                        // Otherwise a full circle of the outer radius is filled with the gradient
                        // and clipped to the segment's outline, so the gradient spans the whole
                        // circle rather than only the segment's bounds.
                        IClippingRegion region = path != null ? _RegionBuilder.defaultRegionBuilder.buildPathRegion(path) : _RegionBuilder.defaultRegionBuilder.buildPathRegion(_PathBuilder._defaultPathBuilder._buildDonutSegment(_center.x, _center.y, _radius, _innerRadius, _startAngle, _sweepAngle));

                        render.beginTransform();
                        render.stroke = _CssColor._none();
                        render.drawEllipse(_center.x, _center.y, _radius, _radius, region);
                        render.restoreTransform();
                        // With the fill set to none, the second draw of the outline only adds the
                        // stroke on top of the clipped gradient fill.
                        render.fill = _CssColor._none();

                        if (path != null)
                        {
                            render.drawPath(path, PathFillType.Nonzero, LineCap.Butt, LineJoin.Round);
                        }
                        else
                        {
                            render.drawDonut(_center.x, _center.y, this._radius, this._innerRadius, _startAngle, _sweepAngle);
                        }
                    }

                    render.restoreTransform();
                    return;
                }
            }

            if (path != null)
            {
                render.drawPath(path, PathFillType.Nonzero, LineCap.Butt, LineJoin.Round);
            }
            else
            {
                render.drawDonut(_center.x, _center.y, _radius, this._innerRadius, _startAngle, _sweepAngle);
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Builds the outline once and keeps it in _path until _afterShapeChanged sets it to null,
        /// so every geometry change must go through _afterShapeChanged or stale outlines are drawn.
        /// </summary>
        private IPath _createPath()
        {
            if (_path == null)
            {
                var cx = _getCenter().x;
                var cy = _getCenter().y;
                var sweepAngle = _getSweepAngle();
                var startAngle = _getStartAngle();
                var radius = _getRadius();
                var innerRadius = _getInnerRadius();
                var pointSpacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();

                var borderRadius = _getBorderRadiusOption();
                // The spaced outline is used only when the plot has a space policy and more than
                // one filtered point view; a single point is drawn without gaps.
                if (pointSpacePolicy != null && _getPlotView()._filterPointViews().Count > 1)
                {
                    _path = pointSpacePolicy._buildDonutSegmentWithSpace(cx, cy, radius, innerRadius, startAngle, sweepAngle, borderRadius);
                }

                // Falls back to the plain rounded-corner segment when spacing is not applied or
                // the policy returned no path.
                if (_path == null)
                {
                    _path = _PathUtility._buildDonutSegmentWithBorderRadius(cx, cy, radius, innerRadius, startAngle, sweepAngle, borderRadius);
                }
            }

            return _path;
        }

        /// <summary>
        /// Snapshots the current geometry into a new cache on each call, which the update
        /// animations later read as their from or to state.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _BarRadialCartesianPointAnimationViewCache(this);
        }

        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            // Entrance animation with no previous state: the segment grows from nothing toward the
            // target cache's shape while the fields not touched here keep the values from layout.
            if (from == null && to != null)
            {
                if (!(to is IBarRadialCartesianPointAnimationViewCache))
                {
                    return;
                }
                IBarRadialCartesianPointAnimationViewCache toCache = to as IBarRadialCartesianPointAnimationViewCache;

                // With swapped axes the bar grows in radius; pixel is the target thickness times
                // scale, e.g. radii 20 to 60 at scale 0.25 gives 10.
                if (this._getSwapAxes())
                {
                    var pixel = (toCache._getRadius() - toCache._getInnerRadius()) * scale;

                    // Growth starts at the inner edge (radius becomes inner plus pixel) unless the
                    // value is negative or the axis is reversed, but not both, in which case the
                    // inner radius moves inward from the fixed outer edge.
                    if (this._isPositive() != _reversed())
                    {
                        this._radius = toCache._getInnerRadius() + pixel;
                    }
                    else
                    {
                        this._innerRadius = toCache._getRadius() - pixel;
                    }
                }
                else
                {
                    // Without swapped axes the sweep grows; in the opposite direction the start
                    // angle is shifted so the end edge stays fixed, e.g. target start 0 and sweep
                    // 1 at scale 0.25 gives start 0.75 and sweep 0.25, still ending at 1.
                    if (this._isPositive() == _reversed())
                    {
                        this._startAngle = toCache._getStartAngle() + toCache._getSweepAngle() * (1 - scale);
                    }
                    this._sweepAngle = toCache._getSweepAngle() * scale;
                }

                _afterShapeChanged();
                return;
            }

            if (from == null || to == null)
            {
                return;
            }

            // Between two radial caches each of the five geometry values is interpolated
            // separately by InterpolationHelper for the given scale.
            if (from is IBarRadialCartesianPointAnimationViewCache && to is IBarRadialCartesianPointAnimationViewCache)
            {
                IBarRadialCartesianPointAnimationViewCache fromCache = from as IBarRadialCartesianPointAnimationViewCache;
                IBarRadialCartesianPointAnimationViewCache toCache = to as IBarRadialCartesianPointAnimationViewCache;

                this._center = InterpolationHelper.InterpolatePoint(fromCache._getCenter(), toCache._getCenter(), scale);
                this._radius = InterpolationHelper.InterpolateValue(fromCache._getRadius(), toCache._getRadius(), scale);
                this._innerRadius = InterpolationHelper.InterpolateValue(fromCache._getInnerRadius(), toCache._getInnerRadius(), scale);
                this._startAngle = InterpolationHelper.InterpolateValue(fromCache._getStartAngle(), toCache._getStartAngle(), scale);
                this._sweepAngle = InterpolationHelper.InterpolateValue(fromCache._getSweepAngle(), toCache._getSweepAngle(), scale);

                _afterShapeChanged();
                return;
            }

            // Between generic cartesian point caches the outline is morphed as a polygon; for
            // scale from 0 up to but not including 1 the polygon replaces the segment in
            // _getGraphicsShape, and any other scale clears it so the segment is drawn again. This
            // branch does not call _afterShapeChanged.
            if (from is ICartesianPointAnimationViewCache && to is ICartesianPointAnimationViewCache)
            {
                ICartesianPointAnimationViewCache fromPoints = from as ICartesianPointAnimationViewCache;
                ICartesianPointAnimationViewCache toPoints = to as ICartesianPointAnimationViewCache;

                if (scale >= 0 && scale < 1)
                {
                    var points = _AnimationTransformationUtility._scalePoints(scale, fromPoints._getXs(), fromPoints._getYs(), toPoints._getXs(), toPoints._getYs());
                    _polygonGraphicsShape = new _PolygonGraphicsShape1(this, points[0], points[1], null);
                    return;
                }

                _polygonGraphicsShape = null;
            }
        }

        /// <summary>
        /// Sets only the outer radius, as a share of the origin's thickness measured from its inner
        /// radius; e.g. inner 20, outer 60 and percentage 0.5 give a radius of 40. Nothing changes
        /// when the current shape fails validation.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is IBarRadialCartesianPointAnimationViewCache)
            {
                var donutShapeInfo = this._calculateDonutShapeInfo(this._getCenter().x, this._getCenter().y, this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
                if (this._isValidDonutShape(donutShapeInfo) == false)
                {
                    return;
                }

                IBarRadialCartesianPointAnimationViewCache showHideOrigin = origin as IBarRadialCartesianPointAnimationViewCache;

                var plotView = _getPlotView() as IBarCartesianPlotView;
                var pointSpacePolicy = plotView._getPointSpacePolicy();
                // With a space policy the scaling is done on the spaced origin shape, and the
                // result is converted back to raw geometry before its radius is stored.
                if (pointSpacePolicy != null)
                {
                    var donutShapeInfoBeforSpace = this._calculateDonutShapeInfo(showHideOrigin._getCenter().x, showHideOrigin._getCenter().y, showHideOrigin._getRadius(), showHideOrigin._getInnerRadius(), showHideOrigin._getStartAngle(), showHideOrigin._getSweepAngle());
                    var originShape = pointSpacePolicy._calculateDonutShapeInfoBeforeSpace(donutShapeInfoBeforSpace.center.x, donutShapeInfoBeforSpace.center.y, donutShapeInfoBeforSpace.innerRadius + (donutShapeInfoBeforSpace.radius - donutShapeInfoBeforSpace.innerRadius) * percentage, donutShapeInfoBeforSpace.innerRadius, donutShapeInfoBeforSpace.startAngle, donutShapeInfoBeforSpace.sweepAngle);
                    this._radius = originShape.radius;
                }
                else
                {
                    this._radius = showHideOrigin._getInnerRadius() + (showHideOrigin._getRadius() - showHideOrigin._getInnerRadius()) * percentage;
                }

                _afterShapeChanged();
            }
        }

        /// <summary>
        /// Sets the outer radius to the origin's radius plus the given pixels, so a negative value
        /// shrinks it; it is skipped when the current shape fails validation.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is IBarRadialCartesianPointAnimationViewCache)
            {
                var donutShapeInfo = this._calculateDonutShapeInfo(this._getCenter().x, this._getCenter().y, this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
                if (this._isValidDonutShape(donutShapeInfo) == false)
                {
                    return;
                }

                IBarRadialCartesianPointAnimationViewCache showHideOrigin = origin as IBarRadialCartesianPointAnimationViewCache;

                this._radius = showHideOrigin._getRadius() + pixel;

                _afterShapeChanged();
            }
        }

        /// <summary>
        /// Grows the ring by half the thickness per unit of percentage above 1 on each side, with
        /// the inner edge clamped at 0; e.g. radius 60 and inner 20 give a space of 20, so 1.5
        /// yields 70 and 10, while 1 yields the shape itself.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage)
        {
            var donutShapeInfo = this._calculateDonutShapeInfo(_center.x, _center.y, _radius, _innerRadius, _startAngle, _sweepAngle);
            var space = (donutShapeInfo.radius - donutShapeInfo.innerRadius) * 0.5;

            return this.innerGetRipplePath(donutShapeInfo, donutShapeInfo.radius + space * (percentage - 1), Math.Max(donutShapeInfo.innerRadius - space * (percentage - 1), 0));
        }

        /// <summary>
        /// Spreads the pixel growth evenly, half outward and half inward, again clamping the inner
        /// radius at 0.
        /// </summary>
        public IPath _getRipplePathByPixel(double pixel)
        {
            var donutShapeInfo = this._calculateDonutShapeInfo(_center.x, _center.y, _radius, _innerRadius, _startAngle, _sweepAngle);
            return this.innerGetRipplePath(donutShapeInfo, donutShapeInfo.radius + pixel * 0.5, Math.Max(donutShapeInfo.innerRadius - pixel * 0.5, 0));
        }

        /// <summary>
        /// Builds the ring between the current segment and the enlarged radii; the radii are
        /// computed on the spaced shape, so with a policy they are converted back to raw geometry
        /// before the ring is built.
        /// </summary>
        private IPath innerGetRipplePath(IDonutShape originSegment, double radius, double innerRadius)
        {
            var pointSpacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            var borderRadius = _getBorderRadiusOption();

            if (pointSpacePolicy != null)
            {
                var targetSegment = pointSpacePolicy._calculateDonutShapeInfoBeforeSpace(originSegment.center.x, originSegment.center.y, radius, innerRadius, originSegment.startAngle, originSegment.sweepAngle);
                return pointSpacePolicy._buildDonutSegmentRingWithSpace(_center.x, _center.y, _radius, _innerRadius, targetSegment.radius, targetSegment.innerRadius, _startAngle, _sweepAngle, borderRadius);
            }

            return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(_center.x, _center.y, _radius, _innerRadius, radius, innerRadius, _startAngle, _sweepAngle, borderRadius);
        }

        /// <summary>
        /// Adorner handles are sampled along the outer arc and then the inner arc, or a single
        /// handle at the center when there is no inner radius.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            IBarCartesianPlotView plotView = (_getPlotView() as IBarCartesianPlotView);
            var pointSpacePolicy = plotView._getPointSpacePolicy();

            var center = _getCenter();
            var radius = _getRadius();
            var innerRadius = _getInnerRadius();
            var startAngle = _getStartAngle();
            var sweepAngle = _getSweepAngle();

            // A zero sweep is replaced by 1 so the step thresholds below still yield distinct
            // sample angles.
            if (sweepAngle == 0)
            {
                sweepAngle = 1;
            }

            // The step count is 1, 2 or 3 depending on the sweep, and the loops below take step +
            // 1 samples; e.g. a sweep of 3.14 gives step 2, so handles fall at the start, middle
            // and end angles.
            double step = 1;

            if (sweepAngle > 32)
            {
                step = 3;
            }
            else if (sweepAngle > 2)
            {
                step = 2;
            }

            List<IPoint> locations = new List<IPoint>();

            for (double angle = 0; angle <= step; angle += 1)
            {
                var angle1 = startAngle + angle / step * sweepAngle;
                locations.Add(_getPointCoordOnDonutShapeWithSpace(angle1, radius, pointSpacePolicy, center, radius, innerRadius, startAngle, sweepAngle));
            }

            if (innerRadius == 0)
            {
                var angle1 = startAngle + sweepAngle / 2;
                locations.Add(_getPointCoordOnDonutShapeWithSpace(angle1, 0, pointSpacePolicy, center, radius, innerRadius, startAngle, sweepAngle));
            }
            else
            {
                for (double angle = 0; angle <= step; angle += 1)
                {
                    var angle1 = startAngle + angle / step * sweepAngle;
                    locations.Add(_getPointCoordOnDonutShapeWithSpace(angle1, innerRadius, pointSpacePolicy, center, radius, innerRadius, startAngle, sweepAngle));
                }
            }

            return locations;
        }

        /// <summary>
        /// Uses the space policy's placement when there is one, otherwise plain polar coordinates
        /// (cos for x, sin for y) around the center.
        /// </summary>
        private IPoint _getPointCoordOnDonutShapeWithSpace(double angle, double pointRadius, IPointSpacePolicy pointSpacePolicy, IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            if (pointSpacePolicy != null)
            {
                return pointSpacePolicy._getPointCoordOnDonutShapeWithSpace(angle, pointRadius, center.x, center.y, radius, innerRadius, startAngle, sweepAngle);
            }
            else
            {
                return DrawingFactory.buildPoint(center.x + Math.Cos(angle) * pointRadius, center.y + Math.Sin(angle) * pointRadius);
            }
        }

        /// <summary>
        /// An empty spaced outline means the policy removed the segment entirely, and a negative
        /// radius cannot be drawn; either case reports invisible before the base check.
        /// </summary>
        public override bool _isVisible()
        {
            var pointSpacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            var path = _createPath();
            if (pointSpacePolicy != null)
            {
                if (path != null)
                {
                    if (path.commands.Count == 0)
                    {
                        return false;
                    }
                }
            }

            if (_getRadius() < 0)
            {
                return false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// The policy may return null, in which case the point falls back to plain polar
        /// coordinates around the center.
        /// </summary>
        public IPoint _getPointCoordOnDonutShape(double pointAngle, double pointRadius)
        {
            IPoint pointCoord = null;
            var pointSpacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            if (pointSpacePolicy != null)
            {
                pointCoord = pointSpacePolicy._getPointCoordOnDonutShapeWithSpace(pointAngle, pointRadius, _getCenter().x, _getCenter().y, _getRadius(), _getInnerRadius(), _getStartAngle(), _getSweepAngle());
            }

            if (pointCoord == null)
            {
                pointCoord = DrawingFactory.buildPoint(_getCenter().x + Math.Cos(pointAngle) * pointRadius, this._getCenter().y + Math.Sin(pointAngle) * pointRadius);
            }

            return pointCoord;
        }

        /// <summary>
        /// Hit test against the spaced shape: the point must lie between the inner and outer radius
        /// by squared distance, and within half the sweep of the mid angle.
        /// </summary>
        public bool _checkRadialBarContains(IPoint point, IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            var donutShapeInfo = _calculateDonutShapeInfo(center.x, center.y, radius, innerRadius, startAngle, sweepAngle);
            if (this._isValidDonutShape(donutShapeInfo))
            {
                var px = point.x - donutShapeInfo.center.x;
                var py = point.y - donutShapeInfo.center.y;

                var distanceSquare = px * px + py * py;
                var outerRadiusSquare = donutShapeInfo.radius * donutShapeInfo.radius;
                var innerRadiusSquare = donutShapeInfo.innerRadius * donutShapeInfo.innerRadius;

                // This is half the sweep in degrees (sweepAngle * 180 / PI / 2), the largest
                // allowed angular distance from the middle of the segment.
                var sweep = donutShapeInfo.sweepAngle * 90 / Math.PI;

                if (distanceSquare <= outerRadiusSquare)
                {
                    if (distanceSquare >= innerRadiusSquare)
                    {
                        var pointAngle = Math.Atan2(py, px) * 180 / Math.PI;
                        // Mid angle in degrees; e.g. start 0 and sweep PI/2 give a half sweep of
                        // 45 and a mid angle of 45, so a point at 30 degrees differs by 15 and is
                        // inside.
                        var angle = normalizeAngle(donutShapeInfo.startAngle * 180 / Math.PI + sweep);
                        if (Math.Abs(normalizeAngle(angle - pointAngle)) <= sweep)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the shape after the space policy has trimmed it, or the raw values wrapped as a
        /// donut shape when there is no policy.
        /// </summary>
        public IDonutShape _calculateDonutShapeInfo(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle)
        {
            var plotView = _getPlotView() as IBarCartesianPlotView;

            var pointSpacePolicy = plotView._getPointSpacePolicy();
            if (pointSpacePolicy != null)
            {
                return pointSpacePolicy._calculateDonutShapeInfoAfterSpace(viewCenterX, viewCenterY, viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
            }
            else
            {
                return new _DonutShape(DrawingFactory.buildPoint(viewCenterX, viewCenterY), viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
            }
        }

        /// <summary>
        /// A shape is valid only with a non-null center, no NaN in any coordinate, radius or angle,
        /// and non-negative outer and inner radii.
        /// </summary>
        private bool _isValidDonutShape(IDonutShape donutShape)
        {
            var center = donutShape.center;
            var radius = donutShape.radius;
            var innerRadius = donutShape.innerRadius;
            var startAngle = donutShape.startAngle;
            var sweepAngle = donutShape.sweepAngle;

            if (center != null)
            {
                if (!double.IsNaN(center.x))
                {
                    if (!double.IsNaN(center.y))
                    {
                        if (!double.IsNaN(radius))
                        {
                            if (!double.IsNaN(innerRadius))
                            {
                                if (!double.IsNaN(startAngle))
                                {
                                    if (!double.IsNaN(sweepAngle))
                                    {
                                        if (radius < 0)
                                        {
                                            return false;
                                        }

                                        if (innerRadius < 0)
                                        {
                                            return false;
                                        }

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The reported shape is the spaced one, so consumers such as the trackers see the gaps
        /// rather than the raw layout.
        /// </summary>
        public override IShape _shape()
        {
            return _calculateDonutShapeInfo(_getCenter().x, _getCenter().y, _getRadius(), _getInnerRadius(), _getStartAngle(), _getSweepAngle());
        }

        /// <summary>
        /// Wraps a degree value into [-180, 180); C# % keeps the dividend's sign, hence the
        /// correction. E.g. 270 gives 450 % 360 - 180 = -90, and -270 gives -90 - 180 = -270,
        /// corrected to 90.
        /// </summary>
        private double normalizeAngle(double a)
        {
            var angle = (a + 180) % 360 - 180;
            if (angle < -180)
            {
                angle += 360;
            }

            return angle;
        }

        // IDrawable接口

        public override void _draw(IRender render, IRenderContext context)
        {
            _getGraphicsShape()._drawShape(render, context);
        }

        //ISelectingView默认实现
        public override List<double> _getXs()
        {
            // Coordinates are sampled from the outline on first request and cached in _xs and _ys.
            if (this._xs == null)
            {
                internalSetXYs();
            }

            return this._xs;
        }

        public override List<double> _getYs()
        {
            if (this._ys == null)
            {
                internalSetXYs();
            }

            return this._ys;
        }

        private void internalSetXYs()
        {
            var polyline = calculatePolyline();
            _setXs(polyline._xs);
            _setYs(polyline._ys);
        }

        protected override void _afterShapeChanged()
        {
            _path = null;
            base._afterShapeChanged();
        }

        /// <summary>
        /// Samples the cached outline with the per-command gap map, or, if no path exists, the bare
        /// radial bar from start to start + sweep, passing 40 to both helpers.
        /// </summary>
        private IPolyline calculatePolyline()
        {
            var path = _createPath();
            if (path != null)
            {
                var plotSegmentsListMap = getMap();
                var ptsList = _PathUtility._createPtsFromPath(path, 40, plotSegmentsListMap);
                return ptsList;
            }

            var plots = _GraphicsUtility.createPtsFromRadialBar(_getStartAngle(), _getSweepAngle() + _getStartAngle(), _getRadius(), _getInnerRadius(), _getCenter(), 40);
            return plots;
        }

        private _Map<PathCommandType, double> getMap()
        {
            // The map is filled entry by entry, and Arc is assigned twice, first 1 and then 15.
            _Map<PathCommandType, double> gap = new _Map<PathCommandType, double>();
            gap._set(PathCommandType.MoveTo, 0);
            gap._set(PathCommandType.LineTo, 1);
            gap._set(PathCommandType.Arc, 1);
            gap._set(PathCommandType.Arc, 15);
            gap._set(PathCommandType.CurveTo, 1);
            gap._set(PathCommandType.Close, 0);
            return gap;
        }

        //Rendering
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Layout turns the point's data extents into geometry: x values become radii and y
            // values angles, or the reverse when axes are swapped.
            base._layoutContent(render, context);

            IDataDomain xValues = _getXDomainValues(null);
            IDataDomain yValues = _getYDomainValues();
            ICartesianGroupView cartesianGroupView = this._getCartesianGroupView();
            IBarCartesianPlotView plotView = _getPlotView() as IBarCartesianPlotView;
            IAxisView xAxis = cartesianGroupView._xAxisView();
            IAxisView yAxis = cartesianGroupView._yAxisView();

            double? xLower = xAxis._scaleModel._value(xValues._min);
            double? xUpper = xAxis._scaleModel._value(xValues._max);
            double? yLower = yAxis._scaleModel._value(yValues._min);
            double? yUpper = yAxis._scaleModel._value(yValues._max);

            // All four scaled bounds must exist and be non-NaN; otherwise the point is hidden, and
            // only the reset of _path below still runs.
            if (xLower.HasValue && xUpper.HasValue && yLower.HasValue && yUpper.HasValue
                && !double.IsNaN(xLower.Value) && !double.IsNaN(xUpper.Value) && !double.IsNaN(yLower.Value) && !double.IsNaN(yUpper.Value))
            {
                if (xValues._min.HasValue && xValues._max.HasValue)
                {
                    var xMinValue = _Utility._toNonNullNumber(xValues._min, 0);
                    var xMaxValue = _Utility._toNonNullNumber(xValues._max, 0);
                    // The x position is the midpoint of the x domain, e.g. 2 and 3 give 2.5.
                    _setXPos(xMinValue + (xMaxValue - xMinValue) / 2);
                }

                // Min and max are taken because a reversed axis can map the lower domain value to
                // the larger pixel value.
                double xMin = Math.Min(xLower.Value, xUpper.Value);
                double xMax = Math.Max(xLower.Value, xUpper.Value);
                double yMin = Math.Min(yLower.Value, yUpper.Value);
                double yMax = Math.Max(yLower.Value, yUpper.Value);

                // After the swap xMin/xMax always hold radii and yMin/yMax always hold angles,
                // whichever axis they came from.
                if (this._getSwapAxes())
                {
                    var temp = yMin;
                    yMin = xMin;
                    xMin = temp;

                    temp = yMax;
                    yMax = xMax;
                    xMax = temp;
                }

                var delta1 = xMax - xMin;
                var delta2 = yMax - yMin;

                // Without swapped axes the radial thickness is held at 1 or more so a very thin
                // bar stays visible.
                if (this._getSwapAxes() == false)
                {
                    if (delta1 < 1)
                    {
                        delta1 = 1;
                    }
                }

                // A null or NaN offset becomes 0, which leaves the center at the group's center.
                double? xOffset = radialOffset ?? cartesianGroupView._getXOffset();
                if (xOffset == null || double.IsNaN(xOffset.Value))
                {
                    xOffset = 0;
                }

                // The center moves along the segment's mid angle by offset times thickness; e.g.
                // offset 0.1, thickness 50 and mid angle 0 move it 5 units along x.
                var cx = cartesianGroupView._cx() + xOffset.Value * Math.Cos(yMin + delta2 / 2) * delta1;
                var cy = cartesianGroupView._cy() + xOffset.Value * Math.Sin(yMin + delta2 / 2) * delta1;

                var isPie = plotView._isPie();
                var centerXOffsetRatio = cartesianGroupView._getXOffset();

                // For pies with a positive group offset the thickness shrinks by that ratio, e.g.
                // 50 with ratio 0.1 becomes 45, after the center was already moved using the
                // unshrunk thickness.
                if ((centerXOffsetRatio != null && !double.IsNaN(centerXOffsetRatio.Value) && centerXOffsetRatio > 0) && isPie)//如果centerXOffsetRatio为0，则不缩小
                {
                    delta1 = delta1 * (1 - centerXOffsetRatio.Value);
                }

                IDonutShape originShape = new _DonutShape(DrawingFactory.buildPoint(cx, cy), xMin + delta1, xMin, yMin, delta2);

                // A point whose y domain has equal non-null bounds and a zero angular width gets
                // its sweep from the point view layout, and the center is recomputed along the new
                // mid angle.
                if (this._getSwapAxes() == false)
                {
                    if (yValues._max == yValues._min)
                    {
                        if (yValues._min != null && delta2 == 0)
                        {
                            originShape = _pointViewLayout.layout(originShape, this._getSwapAxes());

                            cx = cartesianGroupView._cx() + xOffset.Value * Math.Cos(yMin + originShape.sweepAngle / 2) * delta1;
                            cy = cartesianGroupView._cy() + xOffset.Value * Math.Sin(yMin + originShape.sweepAngle / 2) * delta1;
                        }
                    }
                }

                // The stored inner radius is clamped at 0, while the outer radius and the shape
                // given to the layout use the unclamped xMin.
                _center = DrawingFactory.buildPoint(cx, cy);
                _radius = xMin + delta1;
                _innerRadius = Math.Max(0, xMin);
                _startAngle = yMin;
                _sweepAngle = originShape.sweepAngle;

                // Registers this view in the plot's visual views on every successful layout.
                cartesianGroupView._getCartesianPlotView()._visualViews.Add(this);

                this._visible = true;
            }
            else
            {
                this._visible = false;
            }

            // Always called, even when the point is hidden, so the cached outline is rebuilt from
            // the new geometry.
            _afterShapeChanged();
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _RadialCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        /// <summary>
        /// Computes this bar's band on the category axis in domain units, offset inside its cluster
        /// by its bar index.
        /// </summary>
        public override IDataDomain _getXDomainValues(double? widthRate = null)
        {
            IBarCartesianPlotView plotView = this._getPlotView() as IBarCartesianPlotView;

            double? xValue = this._getCartesianGroupView()._getXScaleValue(this);
            IDataDomain extent = new _DataDomain(2, 2);
            IBarCartesianSeriesView ownerView = (IBarCartesianSeriesView)this._owner;
            string clusterValue = ownerView._getCluster();
            _BarExtension barExtension = _BarExtension._barExtension(plotView._cartesianCoordinateSystemView());

            // The cluster width from the plot is preferred; a null or NaN value falls back to the
            // view's own bar width.
            double? barWidth = plotView.__getClusterWidth(_owner._getCartesianSeriesDataModel());
            if (barWidth == null || double.IsNaN(barWidth.Value))
            {
                barWidth = this._getBarWidth();
            }

            var clusterWidth = plotView._getWidth(barExtension._clusterCount(clusterValue), barWidth.Value);
            var normalWidth = plotView._getWidth(barExtension._clusterCount(clusterValue), 1);

            // If either width cannot be computed, the extent is returned just as constructed.
            if (clusterWidth == null || normalWidth == null)
            {
                return extent;
            }

            double barIndex = ownerView._getBarIndexInCluster();

            double den = 0;
            double barCountInOneCluster = barExtension._clusterCount(clusterValue);

            // Offsets apply only with more than one bar per cluster; with minDim 1, bar width 0.8,
            // two bars and cluster width 0.3, the gap is (0.8 - 0.6) / 1 = 0.2, so bar 0 gets den
            // -0.25 and bar 1 gets 0.25.
            if (barCountInOneCluster > 1)
            {
                double? minDim = plotView._minDistanceInDimensionValues();
                if (minDim == null)
                {
                    minDim = 1;
                }

                var offsetForOneBar = (minDim * barWidth - clusterWidth * barCountInOneCluster).Value / (barCountInOneCluster - 1);
                den = ((clusterWidth - minDim * barWidth) * 0.5 + (clusterWidth + offsetForOneBar) * barIndex).Value;
            }

            // A point with no x scale value has an empty extent with both bounds null.
            if (xValue == null)
            {
                extent._min = null;
                extent._max = null;
                return extent;
            }

            if (this._getSwapAxes() == false)
            {
                // The band starts half a normal width before the shifted x and ends so that max
                // minus min equals the cluster width.
                extent._min = xValue + den - normalWidth * 0.5;
                extent._max = xValue + den + (clusterWidth - (normalWidth - clusterWidth)) * 0.5;
            }
            else
            {
                extent._min = _getMinXValue(xValue.Value, den, clusterWidth.Value, barWidth.Value);
                extent._max = _getMaxXValue(xValue.Value, den, clusterWidth.Value, barWidth.Value);
            }

            return extent;
        }

        /// <summary>
        /// With swapped axes the band is centered on xValue - (1 - barWidth) / 2 + xOffset and
        /// spans width; subclasses can override both bounds.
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
        /// Collects trackers for each configured option and returns an empty list when no options
        /// are configured.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            List<ITracker> trackers = new List<ITracker>();
            List<ITrackerOption> trakers = _getPlotDefinition()._plotConfigOption.trackers;

            if (trakers == null)
            {
                return trackers;
            }

            if (trakers.Count == 0)
            {
                return trackers;
            }

            foreach (var tracker in trakers)
            {
                if (tracker != null)
                {
                    var trackers1 = _getTrackersWithOption(tracker);
                    if (trackers1 != null && trackers1.Count > 0)
                    {
                        trackers1.ForEach(t => trackers.Add(t));
                    }
                }
            }

            return trackers;
        }

        /// <summary>
        /// Returns null for Area options and for any case not handled below. Inner and outer bound
        /// the straight tracker lines to the radial axis's band, with the inner value taken as a
        /// ratio of the axis radius.
        /// </summary>
        protected override List<ITracker> _getTrackersWithOption(ITrackerOption option)
        {
            var shape = this._shape() as _DonutShape;
            var axisView = this._getCartesianGroupView()._xAxisView() as IRadialAxisView;

            var inner = axisView._innerRadius * axisView._radius;
            var outer = axisView._radius;

            if (option.type != TrackerType.Area)
            {
                if (option.type == TrackerType.CrossX)
                {
                    if (this._getSwapAxes())
                    {
                        // The minus 3PI/2 offset pairs with the sin/-cos formula in
                        // _getTrackPointOnDonutShape, giving cos(a) for x and sin(a) for y, so
                        // these lines sit on the segment's own angles.
                        var middleAngle = this._getStartAngle() + this._getSweepAngle() / 2 - Math.PI * 3 / 2;
                        var p1 = this._getTrackPointOnDonutShape(inner, middleAngle);
                        var p2 = this._getTrackPointOnDonutShape(outer, middleAngle);
                        return new List<ITracker>() { new _TrackStraightLine(option, p1, p2, shape) };
                    }

                    // Without swapped axes the CrossX tracker is an arc through the middle of the
                    // segment's thickness across the full axis sweep.
                    var middleRadius = this._getInnerRadius() + (this._getRadius() - this._getInnerRadius()) / 2;
                    return new List<ITracker>() { new _RadialTrackLine(option, _getCenter().x, _getCenter().y, middleRadius, axisView._startAngle(), axisView._sweep, shape) };
                }

                // For single values the CrossY tracker marks the value edge: the outer arc or end
                // angle normally, and the inner arc or start angle for alternate points.
                if (option.type == TrackerType.CrossY)
                {
                    var data = this._data;
                    if (data is ICartesianValuePointData)
                    {
                        if (this._isAlternate() != true)
                        {
                            if (this._getSwapAxes())
                            {
                                var radius = this._getRadius();
                                return new List<ITracker>() { new _RadialTrackLine(option, _getCenter().x, _getCenter().y, radius, axisView._startAngle(), axisView._sweep, shape) };
                            }

                            var startAngle = this._getStartAngle() + this._getSweepAngle() - Math.PI * 3 / 2;
                            var p1 = this._getTrackPointOnDonutShape(inner, startAngle);
                            var p2 = this._getTrackPointOnDonutShape(outer, startAngle);
                            return new List<ITracker>() { new _TrackStraightLine(option, p1, p2, shape) };
                        }

                        if (_getSwapAxes())
                        {
                            var r = this._getInnerRadius();
                            return new List<ITracker>() { new _RadialTrackLine(option, _getCenter().x, _getCenter().y, r, axisView._startAngle(), axisView._sweep, shape) };
                        }
                        else
                        {
                            var p1 = this._getTrackPointOnDonutShape(inner, this._getStartAngle() - Math.PI * 3 / 2);
                            var p2 = this._getTrackPointOnDonutShape(outer, this._getStartAngle() - Math.PI * 3 / 2);

                            return new List<ITracker>() { new _TrackStraightLine(option, p1, p2, shape) };
                        }
                    }

                    // Range values get two trackers, one per bound, each owning half of the
                    // segment as its region: the outer and inner halves of the radius with swapped
                    // axes, or the later and earlier halves of the sweep otherwise.
                    if (data is ICartesianRangeValuePointData)
                    {
                        _DonutShape range1 = null;
                        _DonutShape range2 = null;
                        if (this._getSwapAxes())
                        {
                            range1 = new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius() + ((this._getRadius() - this._getInnerRadius()) / 2), this._getStartAngle(), this._getSweepAngle());
                            range2 = new _DonutShape(this._getCenter(), this._getRadius() - (this._getRadius() - this._getInnerRadius()) / 2, this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());

                            return new List<ITracker>() { new _RadialTrackLine(option, _getCenter().x, _getCenter().y, _getRadius(), axisView._startAngle(), axisView._sweep, range1), new _RadialTrackLine(option, _getCenter().x, _getCenter().y, _getInnerRadius(), axisView._startAngle(), axisView._sweep, range2) };
                        }

                        var endAngle = this._getStartAngle() + this._getSweepAngle() - Math.PI * 3 / 2;
                        var beginAngle = this._getStartAngle() - Math.PI * 3 / 2;
                        var p1 = this._getTrackPointOnDonutShape(inner, endAngle);
                        var p2 = this._getTrackPointOnDonutShape(outer, endAngle);
                        var p3 = this._getTrackPointOnDonutShape(inner, beginAngle);
                        var p4 = this._getTrackPointOnDonutShape(outer, beginAngle);

                        range2 = new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle() / 2);
                        range1 = new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle() + this._getSweepAngle() / 2, this._getSweepAngle() / 2);

                        return new List<ITracker>() { new _TrackStraightLine(option, p1, p2, range1), new _TrackStraightLine(option, p3, p4, range2) };
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Measures angles from the negative y direction, with sin for x and -cos for y, unlike the
        /// cos/sin convention used elsewhere in this view.
        /// </summary>
        private IPoint _getTrackPointOnDonutShape(double radius, double angle)
        {
            var x = this._getCenter().x + Math.Sin(angle) * radius;
            var y = this._getCenter().y - Math.Cos(angle) * radius;

            return DrawingFactory.buildPoint(x, y);
        }

        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(
                new _CartesianRadialBarPointViewAttachmentAgent(this)
            );
        }

        /// <summary>
        /// No data label view is created when the point has no data label.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabel = this._dataLabel();

            if (dataLabel != null)
            {
                return new _BarRadialCartesianPointDataLabelView<_BarRadialCartesianPointView<TDefinition, TOwnerView, TData>, IPlotConfigTextOption>(this, dataLabel, option);
            }

            return null;
        }

        /// <summary>
        /// Answers this view for the coordinate and clipping queries, and lets the base class
        /// handle every other name.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "_getXs" || name == "_getYs" || name == "_getClippingRegion")
            {
                return this;
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// Hit tests the current geometry through the spaced donut-shape check.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            IPoint point = DrawingFactory.buildPoint(x, y);
            return this._checkRadialBarContains(point, _getCenter(), _getRadius(), _getInnerRadius(), _getStartAngle(), _getSweepAngle());
        }
    }
}
