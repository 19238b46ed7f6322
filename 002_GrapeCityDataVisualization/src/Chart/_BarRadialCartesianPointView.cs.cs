/*
 * Lays out, draws, hit-tests and animates one bar of a radial cartesian chart, drawn as a ring
 * segment. _layoutContent turns the point's x and y domain extents into a radius range and an
 * angle range through the axes' scale models, swapping the two when the axes are swapped. It
 * stores a center, outer radius, inner radius, start angle and sweep, which drawing, containment,
 * adorners, trackers and the ripple and scale animations all read back. Each of those goes through
 * the plot's point space policy when the plot has one, and falls back to plain polar geometry
 * otherwise. The segment path is built lazily and cached, and _afterShapeChanged drops it, so
 * every change to the five geometry fields must be followed by that call.
 */
using dt = dq;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarRadialCartesianPointView : _BaseBarCartesianPointView<ICartesianPointData>, IBarRadialCartesianPointView, IBarCartesianPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1, IGraphicsShape1, IWithStyle, IRadialCartesianPointModel, ICartesianPointModel, IPointModel
    {
        /// <summary>
        /// pointViewLayout is cast with as, so pointDataLayout is null when the object lacks
        /// IBarDonutDataPointViewLayout; it is only dereferenced in _layoutContent when a point has
        /// a zero-height y domain.
        /// </summary>
        public _BarRadialCartesianPointView(ICartesianSeriesView ownerView, ICartesianPointData data, int index, IQueryInterface pointViewLayout, IPointStyleBuilder pointStyleBuilder)
            : base(ownerView, data, index, pointStyleBuilder)
        {
            this.pointDataLayout = pointViewLayout as IBarDonutDataPointViewLayout;
        }

        /// <summary>
        /// Handles the "radialOffset" conditional-formatting action locally and passes every other
        /// property to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            switch (property)
            {
                case "radialOffset":
                    // A non-null value is converted to a number; setting null clears the override,
                    // so layout falls back to the group's x offset.
                    if (value != null) this.radialOffset = _Utility._anyObjectToNumber(value);
                    else this.radialOffset = null;
                    break;

                default:
                    base._setRuleActionValue(property, value);
                    break;
            }
        }

        #region BarRadialCartesianPointView

        /// <summary>
        /// Used by _layoutContent to give a sweep to points whose y domain has zero height.
        /// </summary>
        private readonly IBarDonutDataPointViewLayout pointDataLayout;
        /// <summary>
        /// When set, _layoutContent uses this instead of the group's x offset as the distance the
        /// center moves along the segment's bisector, as a fraction of the radius length.
        /// </summary>
        private double? _radialOffset;
        public double? radialOffset
        {
            get { return _radialOffset; }
            set { _radialOffset = value; }
        }

        /// <summary>
        /// Stays at the origin until the first successful layout or animation step assigns a real
        /// center.
        /// </summary>
        private IPoint _donutCenter = DrawingFactory.buildPoint(0, 0);
        private double _donutRadius;
        private double _donutInnerRadius;
        private double _donutStartAngle;
        private double _donutSweepAngle;
        /// <summary>
        /// Non-null only while _runUpdateAnimation is morphing between point caches that are not
        /// radial; while it is set, drawing goes through this polygon instead of the donut.
        /// </summary>
        private IPolygonGraphicsShape1 _graphicsShape;
        /// <summary>
        /// Cached segment path built by __donutShapePath and cleared by _afterShapeChanged.
        /// </summary>
        private IPath _donutShapePath;

        /// <summary>
        /// Returns the animation polygon when one exists, otherwise this view, which draws itself
        /// through _drawShape.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this._graphicsShape != null ? (IGraphicsShape1)this._graphicsShape : this;
        }

        public IPoint _getCenter()
        {
            return this._donutCenter;
        }

        public double _getRadius()
        {
            return this._donutRadius;
        }

        public double _getInnerRadius()
        {
            return this._donutInnerRadius;
        }

        public double _getStartAngle()
        {
            return this._donutStartAngle;
        }

        public double _getSweepAngle()
        {
            return this._donutSweepAngle;
        }

        /// <summary>
        /// Computes the base style first and then applies the external data point style to the same
        /// object, so external settings win over computed ones.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var __temp2 = this._calculateStyle(context);
            this._applyDataPointExternalStyle(__temp2);
            return __temp2;
        }

        /// <summary>
        /// Draws the segment inside one begin/restore transform pair, after clearing the render
        /// style and applying this point's style.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, _getStyle(context));
            var __shapePath = this.__donutShapePath();
            var __gradientFillDirection = _getPlotView()._getDefinition()._plotConfigOption.gradientFillDirection;
            var __fill = render.fill;
            // The gradient path is taken only when the plot sets a non-Default gradient fill
            // direction and the applied fill is a radial gradient; otherwise the cached path or a
            // plain donut is drawn with the current fill.
            if (__gradientFillDirection.HasValue && __gradientFillDirection.Value != GradientFillDirection.Default && __fill is _RadialGradientColor)
            {
                // Color stops are remapped over the radial range: from the inner radius for
                // InnerRadius, otherwise from the center (0), out to the outer radius.
                var __stops = _GradientColorUtility._calcColorStopWithRadius(((_RadialGradientColor)__fill).colorStops, __gradientFillDirection.Value == GradientFillDirection.InnerRadius ? _donutInnerRadius : 0, _donutRadius);
                var __gradientStartPoint = DrawingFactory.buildPoint(0.5, 0.5);
                // Both gradient points are placed at (0.5, 0.5) with radius 0.5.
                render.fill = new _RadialGradientColor(__gradientStartPoint, 0.5, __gradientStartPoint, 0.5, __stops);
                // With zero thickness and a sweep of at least a full turn, the donut is drawn
                // directly with no clipping pass.
                if (_donutRadius == _donutInnerRadius && _donutSweepAngle >= _Utility._PI2)
                {
                    render.drawDonut(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle, null, null);
                }
                else
                {
                    // The clip region comes from the cached path when one exists, else from a
                    // plain donut segment with the same geometry.
                    var __clipRegion = __shapePath != null ? RegionBuilder.defaultRegionBuilder.buildPathRegion(__shapePath) : RegionBuilder.defaultRegionBuilder.buildPathRegion(_PathBuilder._defaultPathBuilder._buildDonutSegment(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle));
                    render.beginTransform();
                    render.stroke = _CssColor._none();
                    // A full circle of outer radius, centered on the donut center, is filled with
                    // no stroke and clipped to the segment, so the gradient is laid out over the
                    // whole circle.
                    render.drawEllipse(_donutCenter.x, _donutCenter.y, _donutRadius, _donutRadius, __clipRegion, null);
                    render.restoreTransform();
                    // The fill is cleared so the second pass draws only the outline, over the area
                    // the clipped gradient fill already painted.
                    render.fill = _CssColor._none();
                    if (__shapePath != null)
                    {
                        render.drawPath(__shapePath, PathFillType.Evenodd, LineCap.Butt, LineJoin.Miter, null, null);
                    }
                    else
                    {
                        render.drawDonut(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle, null, null);
                    }
                }
            }
            else if (__shapePath != null)
            {
                render.drawPath(__shapePath, PathFillType.Evenodd, LineCap.Butt, LineJoin.Miter, null, null);
            }
            else
            {
                render.drawDonut(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle, null, null);
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Builds the segment path once and caches it until _afterShapeChanged clears it. The space
        /// policy is used only when the plot has more than one filtered point view; if it yields no
        /// path, the border-radius builder is used instead.
        /// </summary>
        private IPath __donutShapePath()
        {
            if (this._donutShapePath == null)
            {
                var __centerX = _getCenter().x;
                var __centerY = _getCenter().y;
                var __radius = _getRadius();
                var __innerRadius = _getInnerRadius();
                var __startAngle = _getStartAngle();
                var __sweepAngle = _getSweepAngle();
                var __spacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
                var __barOption = _getDefinition()._getDvConfigOption().bar;
                var __borderRadius = __barOption != null ? __barOption.borderRadius : null;
                if (__spacePolicy != null && _getPlotView()._filterPointViews().Count > 1)
                {
                    this._donutShapePath = __spacePolicy._buildDonutSegmentWithSpace(__centerX, __centerY, __radius, __innerRadius, __startAngle, __sweepAngle, __borderRadius);
                }

                if (this._donutShapePath == null)
                {
                    this._donutShapePath = _PathUtility._buildDonutSegmentWithBorderRadius(__centerX, __centerY, __radius, __innerRadius, __startAngle, __sweepAngle, __borderRadius);
                }

            }

            return this._donutShapePath;
        }

        /// <summary>
        /// Captures this view's current geometry as an animation cache, which _runUpdateAnimation
        /// and the scale animations later read as from, to or origin.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _BarRadialCartesianPointAnimationViewCache(this);
        }

        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            // Entrance case with no previous state: the bar grows toward the target geometry in
            // to, and a target that is not a radial cache is ignored.
            if (from == null && to != null)
            {
                if (!(to is IBarRadialCartesianPointAnimationViewCache))
                {
                    return;
                }

                var __toPoint = (IBarRadialCartesianPointAnimationViewCache)to;
                if (_isSwapedAxes())
                {
                    // Swapped axes grow the thickness. For example, with a target of outer 100,
                    // inner 60 and scale 0.5, the moved radius is 20: the outer edge becomes 80
                    // when positive differs from reversed, otherwise the inner edge becomes 80.
                    var __movedRadius = (__toPoint._getRadius() - __toPoint._getInnerRadius()) * scale;
                    if (_isPositive() != _reversed())
                    {
                        _donutRadius = __toPoint._getInnerRadius() + __movedRadius;
                    }
                    else
                    {
                        _donutInnerRadius = __toPoint._getRadius() - __movedRadius;
                    }
                }
                else
                {
                    // When positive equals reversed the segment grows backwards from its end. For
                    // example, start 0, sweep 2 and scale 0.25 give start 1.5 and sweep 0.5, so
                    // the end stays at 2.
                    if (_isPositive() == _reversed())
                    {
                        _donutStartAngle = __toPoint._getStartAngle() + __toPoint._getSweepAngle() * (1 - scale);
                    }

                    _donutSweepAngle = __toPoint._getSweepAngle() * scale;
                }

                _afterShapeChanged();
                return;
            }

            // When only from is present, nothing changes.
            if (from == null || to == null)
            {
                return;
            }

            // Between two radial caches, the center and each radius and angle are linearly
            // interpolated by scale.
            if (from is IBarRadialCartesianPointAnimationViewCache && to is IBarRadialCartesianPointAnimationViewCache)
            {
                var __fromPoint = (IBarRadialCartesianPointAnimationViewCache)from;
                var __toPoint2 = (IBarRadialCartesianPointAnimationViewCache)to;
                _donutCenter = _AnimationTransformationUtility._scaleLocation(__fromPoint._getCenter(), __toPoint2._getCenter(), scale);
                _donutRadius = Utils.lerp(__fromPoint._getRadius(), __toPoint2._getRadius(), scale);
                _donutInnerRadius = Utils.lerp(__fromPoint._getInnerRadius(), __toPoint2._getInnerRadius(), scale);
                _donutStartAngle = Utils.lerp(__fromPoint._getStartAngle(), __toPoint2._getStartAngle(), scale);
                _donutSweepAngle = Utils.lerp(__fromPoint._getSweepAngle(), __toPoint2._getSweepAngle(), scale);
                _afterShapeChanged();
                return;
            }

            // Between other cartesian caches, a polygon morphed from the caches' point lists is
            // drawn while scale is in [0, 1); any other scale clears the polygon so the donut is
            // drawn again.
            if (from is ICartesianPointAnimationViewCache && to is ICartesianPointAnimationViewCache)
            {
                var __fromCache = (ICartesianPointAnimationViewCache)from;
                var __toCache2 = (ICartesianPointAnimationViewCache)to;
                if (scale < 1 && scale >= 0)
                {
                    var __movedCoords = _AnimationTransformationUtility._scalePoints(scale, __fromCache._getXs(), __fromCache._getYs(), __toCache2._getXs(), __toCache2._getYs());
                    _graphicsShape = new _PolygonGraphicsShape1(this, ArrayExtension.@get(__movedCoords, 0), ArrayExtension.@get(__movedCoords, 1));
                }
                else
                {
                    _graphicsShape = null;
                }
            }
        }

        /// <summary>
        /// Grows the outer radius from the origin's inner radius by percentage, skipping the step
        /// when the current shape is invalid under _checkDonutShape.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is IBarRadialCartesianPointAnimationViewCache)
            {
                if (!_checkDonutShape(_calculateDonutShapeInfo(_getCenter().x, _getCenter().y, _getRadius(), _getInnerRadius(), _getStartAngle(), _getSweepAngle())))
                {
                    return;
                }

                var __fromCache = (IBarRadialCartesianPointAnimationViewCache)origin;
                var __spacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
                // With a space policy, the scaled outer radius is computed on the after-space
                // shape and converted back with _calculateDonutShapeInfoBeforeSpace, so the stored
                // radius is in the same pre-spacing terms as the layout's.
                if (__spacePolicy != null)
                {
                    var __fromShape = _calculateDonutShapeInfo(__fromCache._getCenter().x, __fromCache._getCenter().y, __fromCache._getRadius(), __fromCache._getInnerRadius(), __fromCache._getStartAngle(), __fromCache._getSweepAngle());
                    var __beforeSpaceShape = __spacePolicy._calculateDonutShapeInfoBeforeSpace(__fromShape.center.x, __fromShape.center.y, __fromShape.innerRadius + (__fromShape.radius - __fromShape.innerRadius) * percentage, __fromShape.innerRadius, __fromShape.startAngle, __fromShape.sweepAngle);
                    _donutRadius = __beforeSpaceShape.radius;
                }
                else
                {
                    // For example, inner 40, outer 100 and percentage 0.5 give an outer radius of
                    // 70.
                    _donutRadius = __fromCache._getInnerRadius() + (__fromCache._getRadius() - __fromCache._getInnerRadius()) * percentage;
                }

                _afterShapeChanged();
            }
        }

        /// <summary>
        /// Sets the outer radius to the origin's outer radius plus pixel, with no space-policy
        /// conversion.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is IBarRadialCartesianPointAnimationViewCache)
            {
                if (!_checkDonutShape(_calculateDonutShapeInfo(_getCenter().x, _getCenter().y, _getRadius(), _getInnerRadius(), _getStartAngle(), _getSweepAngle())))
                {
                    return;
                }

                var __fromCache = (IBarRadialCartesianPointAnimationViewCache)origin;
                _donutRadius = __fromCache._getRadius() + pixel;
                _afterShapeChanged();
            }
        }

        /// <summary>
        /// The ring spans the full thickness at percentage 1 and collapses to the middle radius at
        /// 0. For example, outer 100 and inner 60 give a half-thickness of 20, so percentage 0
        /// gives 80/80 and percentage 1 gives 100/60; the inner radius is clamped at 0.
        /// </summary>
        public IPath _getRipplePathByPercentage(double percentage)
        {
            var __shape = _calculateDonutShapeInfo(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle);
            var __maxWidth = (__shape.radius - __shape.innerRadius) * 0.5;
            return this._buildDonutRingPath(__shape, __shape.radius + __maxWidth * (percentage - 1), Math.max(new double?[] { __shape.innerRadius - __maxWidth * (percentage - 1), 0 }));
        }

        /// <summary>
        /// Widens the ring by half the pixel count on each side. For example, pixel 10 on 100/60
        /// gives 105/55, with the inner radius clamped at 0.
        /// </summary>
        public IPath _getRipplePathByPixel(double pixel)
        {
            var __shape = _calculateDonutShapeInfo(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle);
            return this._buildDonutRingPath(__shape, __shape.radius + pixel * 0.5, Math.max(new double?[] { __shape.innerRadius - pixel * 0.5, 0 }));
        }

        /// <summary>
        /// Builds a ring path between the view's own donut and the given ring radii. With a space
        /// policy, the ring radii are first converted to before-space values and the spaced ring
        /// builder is used.
        /// </summary>
        private IPath _buildDonutRingPath(IDonutShape shape, double radius, double innerRadius)
        {
            var __spacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            var __barOption = _getPlotView()._getDefinition()._getDvConfigOption().bar;
            var __borderRadius = __barOption != null ? __barOption.borderRadius : null;
            if (__spacePolicy != null)
            {
                var __beforeSpaceShape = __spacePolicy._calculateDonutShapeInfoBeforeSpace(shape.center.x, shape.center.y, radius, innerRadius, shape.startAngle, shape.sweepAngle);
                return __spacePolicy._buildDonutSegmentRingWithSpace(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, __beforeSpaceShape.radius, __beforeSpaceShape.innerRadius, _donutStartAngle, _donutSweepAngle, __borderRadius);
            }

            return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, radius, innerRadius, _donutStartAngle, _donutSweepAngle, __borderRadius);
        }

        /// <summary>
        /// Places adorner points along the outer arc and then the inner arc. A zero sweep is
        /// treated as 1 radian, and the arc is split into 3 parts above 4 radians, 2 above 2
        /// radians, else 1. For example, a sweep of 5 puts points at 0, 1/3, 2/3 and the full
        /// sweep.
        /// </summary>
        protected override System.Collections.Generic.List<IPoint> _createAdornerLocations()
        {
            var __spacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            var __donutCenter = _getCenter();
            var __radius = _getRadius();
            var __innerRadius = _getInnerRadius();
            var __startAngle = _getStartAngle();
            var __sweepAngle = _getSweepAngle();
            if (__sweepAngle == 0)
            {
                __sweepAngle = 1;
            }

            double __segmentCount = 1;
            if (__sweepAngle > 4)
            {
                __segmentCount = 3;
            }
            else if (__sweepAngle > 2)
            {
                __segmentCount = 2;
            }

            var __locations = new List<IPoint>();
            for (double i = 0; i <= __segmentCount; i += 1)
            {
                var __angle = __startAngle + i / __segmentCount * __sweepAngle;
                ArrayExtension.push(__locations, new IPoint[] { this._calcAdornerLocation(__angle, __radius, __spacePolicy, __donutCenter, __radius, __innerRadius, __startAngle, __sweepAngle) });
            }

            // A segment with no hole gets a single extra point at radius 0 on the bisector instead
            // of an inner arc, giving segmentCount + 2 points rather than 2 × (segmentCount + 1).
            if (__innerRadius == 0)
            {
                ArrayExtension.push(__locations, new IPoint[] { this._calcAdornerLocation(__startAngle + __sweepAngle / 2, 0, __spacePolicy, __donutCenter, __radius, __innerRadius, __startAngle, __sweepAngle) });
                return __locations;
            }

            for (double j = 0; j <= __segmentCount; j += 1)
            {
                var __angle2 = __startAngle + j / __segmentCount * __sweepAngle;
                ArrayExtension.push(__locations, new IPoint[] { this._calcAdornerLocation(__angle2, __innerRadius, __spacePolicy, __donutCenter, __radius, __innerRadius, __startAngle, __sweepAngle) });
            }

            return __locations;
        }

        /// <summary>
        /// Uses the space policy's mapping when one exists, else the plain polar-to-cartesian
        /// conversion around center.
        /// </summary>
        private IPoint _calcAdornerLocation(double angle, double radius, IPointSpacePolicy spacePolicy, IPoint center, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle)
        {
            if (spacePolicy != null)
            {
                return spacePolicy._getPointCoordOnDonutShapeWithSpace(angle, radius, center.x, center.y, viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
            }

            return DrawingFactory.buildPoint(center.x + Math.cos(angle) * radius, center.y + Math.sin(angle) * radius);
        }

        /// <summary>
        /// With a space policy, a cached path with no commands means spacing left nothing to draw,
        /// so the point is hidden; a negative outer radius also hides it.
        /// </summary>
        public override bool _isVisible()
        {
            var __spacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            var __shapePath = this.__donutShapePath();
            if (__spacePolicy != null && __shapePath != null)
            {
                if (__shapePath.commands.Count == 0)
                {
                    return false;
                }
            }

            if (_getRadius() < 0)
            {
                return false;
            }

            return base._isVisible();
        }

        /// <summary>
        /// Falls back to plain polar coordinates when there is no space policy or when the policy
        /// returns null.
        /// </summary>
        public IPoint _getPointCoordOnDonutShape(double pointAngle, double pointRadius)
        {
            IPoint __point = null;
            var __spacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            if (__spacePolicy != null)
            {
                __point = __spacePolicy._getPointCoordOnDonutShapeWithSpace(pointAngle, pointRadius, _getCenter().x, _getCenter().y, _getRadius(), _getInnerRadius(), _getStartAngle(), _getSweepAngle());
            }

            if (__point == null)
            {
                __point = DrawingFactory.buildPoint(_getCenter().x + Math.cos(pointAngle) * pointRadius, _getCenter().y + Math.sin(pointAngle) * pointRadius);
            }

            return __point;
        }

        /// <summary>
        /// Tests the point against the after-space shape. It compares squared distances to both
        /// radii, then checks the angle to the segment's bisector in degrees against half the
        /// sweep. For example, start 0 and sweep π/2 give a half-sweep of 45° and a bisector at
        /// 45°, so a point at 30° differs by 15° and is inside.
        /// </summary>
        public bool _checkRadialBarContains(IPoint point, IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            var __donutShape = _calculateDonutShapeInfo(center.x, center.y, radius, innerRadius, startAngle, sweepAngle);
            if (this._checkDonutShape(__donutShape))
            {
                var __r_x = point.x - __donutShape.center.x;
                var __r_y = point.y - __donutShape.center.y;
                var __distance = __r_x * __r_x + __r_y * __r_y;
                var __inner_radius2 = __donutShape.innerRadius * __donutShape.innerRadius;
                if (__distance >= __inner_radius2)
                {
                    var __radius2 = __donutShape.radius * __donutShape.radius;
                    if (__distance <= __radius2)
                    {
                        // sweepAngle × 90 / π is half the sweep converted to degrees.
                        var __arc_angle = __donutShape.sweepAngle * 90 / Math.PI;
                        var __pt_angle = Math.atan2(__r_y, __r_x) * 180 / Math.PI;
                        var __cr_angle = this._avoidAngleOverPi(__donutShape.startAngle * 180 / Math.PI + __arc_angle);
                        if (Math.abs(this._avoidAngleOverPi(__cr_angle - __pt_angle)) <= __arc_angle)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the shape after the space policy has applied spacing, or the raw geometry
        /// wrapped in a _DonutShape when there is no policy.
        /// </summary>
        public IDonutShape _calculateDonutShapeInfo(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle)
        {
            var __spacePolicy = (_getPlotView() as IBarCartesianPlotView)._getPointSpacePolicy();
            if (__spacePolicy != null)
            {
                return __spacePolicy._calculateDonutShapeInfoAfterSpace(viewCenterX, viewCenterY, viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
            }

            return new _DonutShape(DrawingFactory.buildPoint(viewCenterX, viewCenterY), viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
        }

        /// <summary>
        /// A shape is usable only with a non-null center, no NaN among its six numbers, and
        /// non-negative radii.
        /// </summary>
        private bool _checkDonutShape(IDonutShape shape)
        {
            IPoint center = shape.center;
            if (center == null)
            {
                return false;
            }

            var __radius = shape.radius;
            var __innerRadius = shape.innerRadius;
            var __startAngle = shape.startAngle;
            var __sweepAngle = shape.sweepAngle;
            if (Functions.isNaN(center.x) || Functions.isNaN(center.y) || Functions.isNaN(__radius) || Functions.isNaN(__innerRadius) || Functions.isNaN(__startAngle) || Functions.isNaN(__sweepAngle))
            {
                return false;
            }

            if (__radius < 0 || __innerRadius < 0)
            {
                return false;
            }

            return true;
        }

        public IRegion _getClippingRegion()
        {
            return _getClipping();
        }

        /// <summary>
        /// Reports the after-space geometry, which is the same shape that _contains tests against.
        /// </summary>
        public override IShape _shape()
        {
            return this._calculateDonutShapeInfo(_donutCenter.x, _donutCenter.y, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle);
        }

        public override bool _contains(IPoint point)
        {
            return this._checkRadialBarContains(point, _donutCenter, _donutRadius, _donutInnerRadius, _donutStartAngle, _donutSweepAngle);
        }

        /// <summary>
        /// Wraps degrees into [-180, 180). C# % keeps the dividend's sign, hence the extra +360.
        /// For example, -400 gives -220 % 360 − 180 = -400 and then -40, and 270 gives -90.
        /// </summary>
        private double _avoidAngleOverPi(double a)
        {
            var __result = (a + 180) % 360 - 180;
            if (__result < -180)
            {
                __result = __result + 360;
            }

            return __result;
        }

        /// <summary>
        /// Goes through _getGraphicsShape, so an in-progress polygon morph is drawn instead of the
        /// donut.
        /// </summary>
        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// The x and y lists are filled together on first request from the sampled shape outline.
        /// </summary>
        public override List<double> _getXs()
        {
            if (this._xs == null)
            {
                this.__ensurePositionArrays();
            }

            return this._xs;
        }

        public override List<double> _getYs()
        {
            if (this._ys == null)
            {
                this.__ensurePositionArrays();
            }

            return this._ys;
        }

        private void __ensurePositionArrays()
        {
            var __polyline = this.__getShapePolyline();
            this._setXs(__polyline._xs);
            this._setYs(__polyline._ys);
        }

        protected override void _afterShapeChanged()
        {
            this._donutShapePath = null;
            base._afterShapeChanged();
        }

        /// <summary>
        /// Samples the cached segment path using the command offset map; without a path, it samples
        /// the radial bar directly from angles, radii and center.
        /// </summary>
        private IPolyline __getShapePolyline()
        {
            var __shapePath = this.__donutShapePath();
            if (__shapePath != null)
            {
                var __offsetMatrix = this.__getOffsetMatrix();
                return _PathUtility._createPtsFromPath(__shapePath, 50, __offsetMatrix);
            }
            else
            {
                return _GraphicsUtility.createPtsFromRadialBar(_getStartAngle(), _getSweepAngle() + _getStartAngle(), _getRadius(), _getInnerRadius(), _getCenter(), 50);
            }
        }

        /// <summary>
        /// Maps each path command type to a number that _PathUtility._createPtsFromPath uses while
        /// sampling the path.
        /// </summary>
        private _Map<PathCommandType, double> __getOffsetMatrix()
        {
            var __offsetMatrix = new _Map<PathCommandType, double>();
            __offsetMatrix._set(PathCommandType.MoveTo, 0);
            __offsetMatrix._set(PathCommandType.LineTo, 1);
            __offsetMatrix._set(PathCommandType.CurveTo, 1);
            __offsetMatrix._set(PathCommandType.Arc, 2);
            __offsetMatrix._set(PathCommandType.Arc, 1);
            __offsetMatrix._set(PathCommandType.Close, 0);
            return __offsetMatrix;
        }

        /// <summary>
        /// Converts the point's domain extents to pixels and, when all four scaled values exist and
        /// none is NaN, stores the donut geometry and registers this view for drawing; otherwise
        /// the point is marked invisible.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            var __group = _getCartesianGroupView();
            var __plot = _getPlotView() as IBarCartesianPlotView;
            var __x = this._getXDomainValues(null);
            var __y = _getYDomainValues();
            var __xAxisView = __group._xAxisView();
            var __yAxisView = __group._yAxisView();
            var __xScaleMin = __xAxisView._scaleModel._value(__x._min);
            var __xScaleMax = __xAxisView._scaleModel._value(__x._max);
            var __yScaleMin = __yAxisView._scaleModel._value(__y._min);
            var __yScaleMax = __yAxisView._scaleModel._value(__y._max);
            if (__xScaleMin.HasValue && __xScaleMax.HasValue && __yScaleMin.HasValue && __yScaleMax.HasValue
                && !Functions.isNaN(__xScaleMin) && !Functions.isNaN(__xScaleMax) && !Functions.isNaN(__yScaleMin) && !Functions.isNaN(__yScaleMax))
            {
                // The x position becomes the midpoint of the x domain.
                if (__x._min.HasValue && __x._max.HasValue)
                {
                    var __xMin = _Utility._toNonNullNumber(__x._min, 0);
                    var __xMax = _Utility._toNonNullNumber(__x._max, 0);
                    _setXPos(__xMin + (__xMax - __xMin) / 2);
                }

                // Taking min and max keeps start ≤ end even when an axis scale runs backwards.
                double __radiusStart = Math.min(new double?[] { __xScaleMin, __xScaleMax });
                double __radiusEnd = Math.max(new double?[] { __xScaleMin, __xScaleMax });
                double __angleStart = Math.min(new double?[] { __yScaleMin, __yScaleMax });
                double __angleEnd = Math.max(new double?[] { __yScaleMin, __yScaleMax });
                // With swapped axes, the y extent becomes the radius range and the x extent
                // becomes the angle range.
                if (_isSwapedAxes())
                {
                    var __tempStart = __angleStart;
                    var __tempEnd = __angleEnd;
                    __angleStart = __radiusStart;
                    __angleEnd = __radiusEnd;
                    __radiusStart = __tempStart;
                    __radiusEnd = __tempEnd;
                }

                var __radiusLength = __radiusEnd - __radiusStart;
                var __sweepAngle = __angleEnd - __angleStart;
                // Without swapped axes, a radius length below 1 is raised to 1, so a 0.3 pixel bar
                // gets 1 pixel of thickness.
                if (!_isSwapedAxes() && __radiusLength < 1)
                {
                    __radiusLength = 1;
                }

                // radialOffset takes precedence over the group's x offset; a missing or NaN offset
                // becomes 0.
                var __offset = radialOffset.HasValue ? radialOffset : __group._getXOffset();
                if (!__offset.HasValue || Functions.isNaN(__offset))
                {
                    __offset = 0;
                }

                // The center moves along the bisector by offset × radiusLength. For example,
                // offset 0.1, length 50 and bisector angle 0 move it 5 pixels in x.
                var __centerX = __group._cx() + __offset.Value * Math.cos(__angleStart + __sweepAngle / 2) * __radiusLength;
                var __centerY = __group._cy() + __offset.Value * Math.sin(__angleStart + __sweepAngle / 2) * __radiusLength;
                var __isPie = __plot._isPie();
                var __xOffset = __group._getXOffset();
                // For a pie with a positive x offset, the radius length shrinks by (1 − offset);
                // for example, an offset of 0.1 keeps 90% of it.
                if (__xOffset.HasValue && !Functions.isNaN(__xOffset) && __xOffset.Value > 0 && __isPie)
                {
                    __radiusLength *= 1 - __xOffset.Value;
                }

                IDonutShape __donutShape = new _DonutShape(DrawingFactory.buildPoint(__centerX, __centerY), __radiusStart + __radiusLength, __radiusStart, __angleStart, __sweepAngle);
                // A non-swapped point whose y domain has zero height gets its sweep from
                // pointDataLayout, and the center is recomputed along the new bisector.
                if (!_isSwapedAxes() && __y._max == __y._min && __y._min.HasValue && __sweepAngle == 0)
                {
                    __donutShape = this.pointDataLayout.layout(__donutShape, _isSwapedAxes());
                    __centerX = __group._cx() + __offset.Value * Math.cos(__angleStart + __donutShape.sweepAngle / 2) * __radiusLength;
                    __centerY = __group._cy() + __offset.Value * Math.sin(__angleStart + __donutShape.sweepAngle / 2) * __radiusLength;
                }

                _donutCenter = DrawingFactory.buildPoint(__centerX, __centerY);
                _donutRadius = __radiusStart + __radiusLength;
                // Only the inner radius is clamped at 0; the outer radius still uses the unclamped
                // start.
                _donutInnerRadius = __radiusStart < 0 ? 0 : __radiusStart;
                _donutStartAngle = __angleStart;
                _donutSweepAngle = __donutShape.sweepAngle;
                ArrayExtension.push(__group._getCartesianPlotView()._visualViews, new IView[] { this });
                _visible = true;
            }
            else
            {
                _visible = false;
            }

            // Runs whether or not layout succeeded, so the cached path never survives a new
            // layout.
            _afterShapeChanged();
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _RadialCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        /// <summary>
        /// Computes this bar's x domain span. The cluster width falls back to the bar width when it
        /// is missing or NaN, and the point and full widths come from the plot for the cluster
        /// count; if either width is missing, both bounds stay NaN.
        /// </summary>
        public override IDataDomain _getXDomainValues(double? widthRate = null)
        {
            var __plot = (IBarCartesianPlotView)this._getPlotView();
            var __xScale = this._getCartesianGroupView()._getXScaleValue(this);
            IDataDomain __result = new _DataDomain(double.NaN, double.NaN);
            var __seriesView = this._getCartesianSeriesView() as _BarCartesianSeriesView;
            var __cluster = __seriesView._getCluster();
            var __barExtension = _BarExtension._barExtension(__plot._cartesianCoordinateSystemView());
            double? __clusterWidth = __plot.__getClusterWidth(this._getCartesianSeriesView()._getCartesianSeriesDataModel());
            if (Functions.isNaN(__clusterWidth) || !__clusterWidth.HasValue)
            {
                __clusterWidth = this._getBarWidth();
            }

            var __pointWidth = __plot._getWidth(__barExtension._clusterCount(__cluster), __clusterWidth.Value);
            var __allWidth = __plot._getWidth(__barExtension._clusterCount(__cluster), 1);
            if (!__pointWidth.HasValue || !__allWidth.HasValue)
            {
                return __result;
            }

            double __indexInCluster = __seriesView._getBarIndexInCluster();
            double __xOffset = 0;
            double __clusterCount = __barExtension._clusterCount(__cluster);
            // With several clusters, bars are spread by index. For example, minimum distance 1,
            // cluster width 0.8, point width 0.3 and 2 clusters give gap = (0.8 − 0.6) / 1 = 0.2,
            // then offsets of -0.25 for index 0 and 0.25 for index 1.
            if (__clusterCount > 1)
            {
                var __minDistance = __plot._minDistanceInDimensionValues();
                if (!__minDistance.HasValue)
                {
                    __minDistance = 1;
                }

                var __gap = (__minDistance * __clusterWidth - __pointWidth * __clusterCount).Value / (__clusterCount - 1);
                __xOffset = ((__pointWidth - __minDistance * __clusterWidth) * 0.5 + (__pointWidth + __gap) * __indexInCluster).Value;
            }

            // With no x scale value both bounds become null, which makes _layoutContent hide the
            // point.
            if (!__xScale.HasValue)
            {
                __result._min = null;
                __result._max = null;
                return __result;
            }

            if (!this._isSwapedAxes())
            {
                // Without swapped axes, the span starts half the full width before the offset
                // position and ends (2 × pointWidth − allWidth) / 2 after it.
                __result._min = __xScale + __xOffset - __allWidth * 0.5;
                __result._max = __xScale + __xOffset + (__pointWidth - (__allWidth - __pointWidth)) * 0.5;
            }
            else
            {
                __result._min = this._getMinXValue(__xScale.Value, __xOffset, __pointWidth.Value, __clusterWidth.Value);
                __result._max = this._getMaxXValue(__xScale.Value, __xOffset, __pointWidth.Value, __clusterWidth.Value);
            }

            return __result;
        }

        /// <summary>
        /// With swapped axes, the span is width wide and centered on xValue − (1 − barWidth) / 2 +
        /// xOffset; this and _getMaxXValue are the two ends.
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
        /// Collects the trackers built for each non-null tracker option, in option order, and
        /// returns an empty list when the plot has no options.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            var __trackers = new List<ITracker>();
            var __trackerOptions = _getDefinition()._plotConfigOption.trackers;
            if (__trackerOptions == null || __trackerOptions.Count == 0)
            {
                return __trackers;
            }

            foreach (var __option in __trackerOptions)
            {
                if (__option != null)
                {
                    var __optionTrackers = _getTrackersWithOption(__option);
                    if (__optionTrackers != null && __optionTrackers.Count > 0)
                    {
                        ArrayExtension.forEach(__optionTrackers, __tracker => ArrayExtension.push(__trackers, new ITracker[] { __tracker }));
                    }
                }
            }

            return __trackers;
        }

        /// <summary>
        /// Builds trackers for option types 0 and 1 and returns null for any other type. Angles
        /// have 3π/2 subtracted because _getPointOnRadialAxis uses sin for x and −cos for y, and
        /// sin(a − 3π/2) = cos a and −cos(a − 3π/2) = sin a, so the line lies at angle a.
        /// </summary>
        protected override List<ITracker> _getTrackersWithOption(ITrackerOption option)
        {
            var __shape = _shape() as _DonutShape;
            var __radialAxis = _getCartesianGroupView()._xAxisView() as IRadialAxisView;
            // The axis _innerRadius is multiplied by _radius, so it is treated as a fraction of
            // the axis radius.
            double __axisInnerRadius = __radialAxis._innerRadius * __radialAxis._radius;
            double __axisRadius = __radialAxis._radius;
            if ((int)option.type != 2)
            {
                if ((int)option.type == 1)
                {
                    // Type 1: a straight line across the axis at the segment's middle angle for
                    // swapped axes, otherwise an arc at the middle radius spanning the whole axis
                    // sweep.
                    if (_isSwapedAxes())
                    {
                        var __middleAngle = _getStartAngle() + _getSweepAngle() / 2 - Math.PI * 3 / 2;
                        var __startPoint = this._getPointOnRadialAxis(__axisInnerRadius, __middleAngle);
                        var __endPoint = this._getPointOnRadialAxis(__axisRadius, __middleAngle);
                        return new List<ITracker> { new _TrackStraightLine(option, __startPoint, __endPoint, __shape) };
                    }

                    var __middleRadius = _getInnerRadius() + (_getRadius() - _getInnerRadius()) / 2;
                    return new List<ITracker> { new _RadialTrackLine(option, _getCenter().x, _getCenter().y, __middleRadius, __radialAxis._startAngle(), __radialAxis._sweep, __shape) };
                }

                if ((int)option.type == 0)
                {
                    var __data = _data;
                    if (__data is ICartesianValuePointData)
                    {
                        // Type 0 on single-value data tracks the value end: outer radius or end
                        // angle when not alternate, inner radius or start angle when alternate.
                        if (!_isAlternate())
                        {
                            if (_isSwapedAxes())
                            {
                                var __outerRadius = _getRadius();
                                return new List<ITracker> { new _RadialTrackLine(option, _getCenter().x, _getCenter().y, __outerRadius, __radialAxis._startAngle(), __radialAxis._sweep, __shape) };
                            }

                            var __endAngle = _getStartAngle() + _getSweepAngle() - Math.PI * 3 / 2;
                            var __lineStart = this._getPointOnRadialAxis(__axisInnerRadius, __endAngle);
                            var __lineEnd = this._getPointOnRadialAxis(__axisRadius, __endAngle);
                            return new List<ITracker> { new _TrackStraightLine(option, __lineStart, __lineEnd, __shape) };
                        }

                        if (_isSwapedAxes())
                        {
                            var __innerRadius = _getInnerRadius();
                            return new List<ITracker> { new _RadialTrackLine(option, _getCenter().x, _getCenter().y, __innerRadius, __radialAxis._startAngle(), __radialAxis._sweep, __shape) };
                        }

                        var __alternateStart = this._getPointOnRadialAxis(__axisInnerRadius, _getStartAngle() - Math.PI * 3 / 2);
                        var __alternateEnd = this._getPointOnRadialAxis(__axisRadius, _getStartAngle() - Math.PI * 3 / 2);
                        return new List<ITracker> { new _TrackStraightLine(option, __alternateStart, __alternateEnd, __shape) };
                    }

                    // Range data gets two trackers. With swapped axes these are arcs at the outer
                    // and inner radius, each owning half the thickness; otherwise they are lines
                    // at the end and start angles, each owning half the sweep.
                    if (__data is ICartesianRangeValuePointData)
                    {
                        _DonutShape __highShape;
                        _DonutShape __lowShape;
                        if (_isSwapedAxes())
                        {
                            __highShape = new _DonutShape(_getCenter(), _getRadius(), _getInnerRadius() + (_getRadius() - _getInnerRadius()) / 2, _getStartAngle(), _getSweepAngle());
                            __lowShape = new _DonutShape(_getCenter(), _getRadius() - (_getRadius() - _getInnerRadius()) / 2, _getInnerRadius(), _getStartAngle(), _getSweepAngle());
                            return new List<ITracker>
                            {
                                new _RadialTrackLine(option, _getCenter().x, _getCenter().y, _getRadius(), __radialAxis._startAngle(), __radialAxis._sweep, __highShape),
                                new _RadialTrackLine(option, _getCenter().x, _getCenter().y, _getInnerRadius(), __radialAxis._startAngle(), __radialAxis._sweep, __lowShape)
                            };
                        }

                        var __rangeEndAngle = _getStartAngle() + _getSweepAngle() - Math.PI * 3 / 2;
                        var __highStart = this._getPointOnRadialAxis(__axisInnerRadius, __rangeEndAngle);
                        var __highEnd = this._getPointOnRadialAxis(__axisRadius, __rangeEndAngle);
                        __highShape = new _DonutShape(_getCenter(), _getRadius(), _getInnerRadius(), _getStartAngle() + _getSweepAngle() / 2, _getSweepAngle() / 2);
                        __lowShape = new _DonutShape(_getCenter(), _getRadius(), _getInnerRadius(), _getStartAngle(), _getSweepAngle() / 2);
                        var __lowStart = this._getPointOnRadialAxis(__axisInnerRadius, _getStartAngle() - Math.PI * 3 / 2);
                        var __lowEnd = this._getPointOnRadialAxis(__axisRadius, _getStartAngle() - Math.PI * 3 / 2);
                        return new List<ITracker>
                        {
                            new _TrackStraightLine(option, __highStart, __highEnd, __highShape),
                            new _TrackStraightLine(option, __lowStart, __lowEnd, __lowShape)
                        };
                    }
                }
            }

            // Also reached when type is 0 but the data is neither value nor range data.
            return null;
        }

        /// <summary>
        /// Uses sin for x and −cos for y, so angle 0 points straight up from the center, which is
        /// why callers subtract 3π/2.
        /// </summary>
        private IPoint _getPointOnRadialAxis(double radius, double angle)
        {
            var __x = _getCenter().x + Math.sin(angle) * radius;
            var __y = _getCenter().y - Math.cos(angle) * radius;
            return DrawingFactory.buildPoint(__x, __y);
        }

        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[] { new _CartesianRadialBarPointViewAttachmentAgent(this) });
        }

        /// <summary>
        /// Returns null when the point has no data label, so no label view is created.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var __dataLabel = _dataLabel();
            if (__dataLabel != null)
            {
                return new _BarRadialCartesianPointDataLabelView(this, __dataLabel, option);
            }

            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Returns this instance when the name matches any of three fixed identifiers; every
            // other name goes to the base lookup.
            if (name == dt.j("", 61192) || name == dt.j("", 61293) || name == dt.j("", 58484))
            {
                return this;
            }

            return base.queryInterface(name);
        }

        #endregion
    }
}
