/*
 * Each instance draws one node of a hierarchical sunburst chart as a ring sector, described by a
 * center, an outer radius, an inner radius, a start angle and a sweep angle. `layout` sets these
 * five values and derives a polygon outline from them. The update and scale animations overwrite
 * the same fields from animation caches, or swap in a temporary polygon shape while the animation
 * runs. Drawing and hit testing go through a display pipeline built over the view itself. A node
 * counts as visible only if its parent chain and the plot's visibility policy allow it. Child
 * views are created recursively and walked either parent-first or children-last-to-first.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using GrapeCity.DataVisualization.TypeScript;
	using GrapeCity.DataVisualization.Chart;
	using GrapeCity.DataVisualization.Options;
	public class _SunburstPointView : _BaseHierarchicalPointView<ISunburstPlotView, ISunburstPointView>, ISunburstPointView, IHierarchicalPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1, IGraphicsShape1, IWithStyle, IDisplayable
	{
		public _SunburstPointView(ISunburstPlotView plotView, ISunburstPointView parentPointView, IBaseHierarchicalPointData data, IPointStyleBuilder pointStyleBuilder) : base(plotView, parentPointView, data, pointStyleBuilder)
		{
			// The pipeline wraps only this view. `queryInterface("shape")` hands it out, and
			// `_drawView` and `_hitTest` both go through it.
			this._pipeLine = new DisplayablePipeLine(new IDisplayable[] { this, });
		}
		private readonly DisplayablePipeLine _pipeLine;
		public IGraphicsShape1 _getGraphicsShape()
		{
			if (((object)this._cachedPolygonShape) != null)
			{
				return this._cachedPolygonShape;
			}
			else
			{
				return this;
			}
		}
		/// <summary>
		/// Set only by the third branch of `_runUpdateAnimation`, and reset to null once that
		/// animation reaches scale 1.
		/// </summary>
		private IPolygonGraphicsShape1 _cachedPolygonShape;
		/// <summary>
		/// Stays at the origin until `layout` or an update animation assigns a center.
		/// </summary>
		private IPoint _center = DrawingFactory.buildPoint((0), (0));
		public IPoint _getCenter()
		{
			return this._center;
		}
		public IRegion _getClippingRegion()
		{
			return this._getClipping();
		}
		private double _radius;
		public double _getRadius()
		{
			return this._radius;
		}
		private double _innerRadius;
		public double _getInnerRadius()
		{
			return this._innerRadius;
		}
		/// <summary>
		/// Angles are in radians: `_contains` converts them with 180/PI, and `_drawShape` compares
		/// the sweep with `_PI2`.
		/// </summary>
		private double _startAngle;
		public double _getStartAngle()
		{
			return this._startAngle;
		}
		private double _sweepAngle;
		public double _getSweepAngle()
		{
			return this._sweepAngle;
		}
		/// <summary>
		/// The external data-point style is applied after the calculated style, so its settings
		/// take precedence.
		/// </summary>
		public IStyle _getStyle(IRenderContext context)
		{
			var ret = this._calculateStyle(context);
			_applyDataPointExternalStyle(ret);
			return ret;
		}
		/// <summary>
		/// The whole drawing sits between `beginTransform` and `restoreTransform`. The gradient
		/// branch restores the transform itself before its early return, so the render state stays
		/// balanced on both paths.
		/// </summary>
		public void _drawShape(IRender render, IRenderContext context)
		{
			render.beginTransform();
			{
				_StyleUtility._clearStyle(render);
				_StyleUtility._applyStyle(render, this._getStyle(context));
				var x = this._getCenter().x;
				var y = this._getCenter().y;
				var radius = this._getRadius();
				var innerRadius = this._getInnerRadius();
				var gradientFillDirection = this._getDefinition()._plotConfigOption.gradientFillDirection;
				var startAngle = this._getStartAngle();
				var sweepAngle = this._getSweepAngle();
				// The special path runs only when a non-default gradient direction is configured
				// and the applied style left a radial gradient as the fill. Every other case falls
				// through to the plain `drawDonut` call below.
				if ((gradientFillDirection != null))
				{
					if ((gradientFillDirection != GradientFillDirection.Default))
					{
						if ((((object)render.fill) is _RadialGradientColor))
						{
							// The color stops are rescaled over the band starting at the inner
							// radius (InnerRadius direction) or at the center (other directions)
							// and ending at the outer radius.
							var colorStops = _GradientColorUtility._calcColorStopWithRadius((((object)render.fill) as IRadialGradientColor).colorStops, (gradientFillDirection == GradientFillDirection.InnerRadius ? innerRadius : (0)), radius);
							var center = DrawingFactory.buildPoint((27), (27));
							render.fill = new _RadialGradientColor(center, (27), center, (27), colorStops);
							if (sweepAngle >= _Utility._PI2 && radius == innerRadius)
							{
								render.drawDonut(x, y, radius, innerRadius, startAngle, sweepAngle, null, null);
							}
							else
							{
								// Here the fill is painted as an ellipse clipped to the segment's
								// path region with the stroke turned off. The donut is then drawn
								// again with no fill, so that only its outline is added.
								var path = _PathBuilder._defaultPathBuilder._buildDonutSegment(x, y, radius, innerRadius, startAngle, sweepAngle);
								var region = RegionBuilder.defaultRegionBuilder.buildPathRegion(path);
								render.beginTransform();
								render.stroke = _CssColor._none();
								render.drawEllipse(x, y, radius, radius, region, null);
								render.restoreTransform();
								render.fill = _CssColor._none();
								render.drawDonut(x, y, radius, innerRadius, startAngle, sweepAngle, null, null);
							}
							render.restoreTransform();
							return;
						}
					}
				}
				render.drawDonut(x, y, radius, innerRadius, startAngle, sweepAngle, null, null);
			}
			render.restoreTransform();
		}
		public IAnimationViewCache _getCache()
		{
			return new _SunburstPointAnimationViewCache(this);
		}
		/// <summary>
		/// There are three cases. When there is no `from` cache and `to` is a sunburst cache, the
		/// segment grows in. For example, with inner radius 20, target radius 60 and scale 0.5, the
		/// radius becomes 40 and the sweep becomes half the target. When both caches are sunburst
		/// caches, all five geometry values are interpolated. When `from` is another point cache,
		/// the shape is morphed as a polygon. Any other pair of caches changes nothing.
		/// </summary>
		public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
		{
			if ((from == null) || (to == null))
			{
				if ((from == null) && (to is ISunburstPointAnimationViewCache))
				{
					var target = to as ISunburstPointAnimationViewCache;
					this._radius = (target._getRadius() - this._innerRadius) * scale + this._innerRadius;
					this._sweepAngle = target._getSweepAngle() * scale;
					_afterShapeChanged();
				}
				return;
			}
			if ((from is ISunburstPointAnimationViewCache) && (to is ISunburstPointAnimationViewCache))
			{
				var from1 = from as ISunburstPointAnimationViewCache;
				var to1 = to as ISunburstPointAnimationViewCache;
				this._center = InterpolationHelper.InterpolatePoint(from1._getCenter(), to1._getCenter(), scale);
				this._innerRadius = InterpolationHelper.InterpolateValue(from1._getInnerRadius(), to1._getInnerRadius(), scale);
				this._startAngle = InterpolationHelper.InterpolateValue(from1._getStartAngle(), to1._getStartAngle(), scale);
				this._sweepAngle = InterpolationHelper.InterpolateValue(from1._getSweepAngle(), to1._getSweepAngle(), scale);
				this._radius = InterpolationHelper.InterpolateValue(from1._getRadius(), to1._getRadius(), scale);
				_afterShapeChanged();
				return;
			}
			if ((from is IPointAnimationViewCache) && (to is ISunburstPointAnimationViewCache))
			{
				var pFrom = from as IPointAnimationViewCache;
				var pTo = to as ISunburstPointAnimationViewCache;
				var points = _AnimationTransformationUtility._scalePoints(scale, pFrom._getXs(), pFrom._getYs(), pTo._getXs(), pTo._getYs());
				this._cachedPolygonShape = new _PolygonGraphicsShape1(this, points.get((0)), points.get((1)));
				// Clearing the polygon at the final frame makes drawing fall back to the true
				// donut shape.
				if (scale == (1))
				{
					this._cachedPolygonShape = null;
				}
			}
		}
		/// <summary>
		/// Scales only the ring thickness above the current inner radius. For example, with inner
		/// radius 20, origin radius 60 and percentage 0.25, the radius becomes 30; a percentage of
		/// 0 collapses the segment onto its inner edge.
		/// </summary>
		public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
		{
			if (!(origin is ISunburstPointAnimationViewCache))
			{
				return;
			}
			var o = origin as ISunburstPointAnimationViewCache;
			this._radius = (o._getRadius() - this._innerRadius) * percentage + this._innerRadius;
			_afterShapeChanged();
		}
		/// <summary>
		/// Grows the outer radius outward by `pixel` from the origin radius, leaving the inner
		/// radius as it is.
		/// </summary>
		public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
		{
			if (!(origin is ISunburstPointAnimationViewCache))
			{
				return;
			}
			var o = origin as ISunburstPointAnimationViewCache;
			this._radius = o._getRadius() + pixel;
			_afterShapeChanged();
		}
		/// <summary>
		/// The ripple spreads by 70% of the ring thickness per unit over 1. For example, with
		/// radius 100, inner radius 50 and percentage 1.5, the breadth is 35, the outer edge is
		/// 117.5 and the inner edge is 32.5. At percentage 1 the ripple matches the segment, and
		/// the inner edge never goes below 0.
		/// </summary>
		public IPath _getRipplePathByPercentage(double percentage)
		{
			var breadth = (this._radius - this._innerRadius) * 0.7;
			var outerDis = this._radius + breadth * (percentage - 1);
			var innerDis = GrapeCity.DataVisualization.TypeScript.Math.max(this._innerRadius - breadth * (percentage - 1), (0));
			return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(this._center.x, this._center.y, this._radius, this._innerRadius, outerDis, innerDis, this._startAngle, this._sweepAngle, null);
		}
		/// <summary>
		/// Each edge moves by 0.7×pixel. For example, pixel 10 gives radius+7 for the outer edge
		/// and innerRadius−7, clamped at 0, for the inner edge.
		/// </summary>
		public IPath _getRipplePathByPixel(double pixel)
		{
			var outerDis = this._radius + pixel * 0.7;
			var innerDis = GrapeCity.DataVisualization.TypeScript.Math.max(this._innerRadius - pixel * 0.7, (0));
			return _AnimationPathUtility._buildDonutSegmentRingWithBorderRadius(this._center.x, this._center.y, this._radius, this._innerRadius, outerDis, innerDis, this._startAngle, this._sweepAngle, null);
		}
		public override IShape _shape()
		{
			return new _DonutShape(this._getCenter(), this._getRadius(), this._getInnerRadius(), this._getStartAngle(), this._getSweepAngle());
		}
		public override IQueryInterface queryInterface(string name)
		{
			if (name == ("shape"))
			{
				return this._pipeLine;
			}
			return base.queryInterface(name);
		}
		/// <summary>
		/// Points are sampled along the outer arc and then along the inner arc, or the center is
		/// used when there is no hole. When the sweep is at most 24 the step equals the sweep, so
		/// each arc yields only its two end corners. For example, start 0 and sweep π/2 give points
		/// at 0 and π/2.
		/// </summary>
		protected override List<IPoint> _createAdornerLocations()
		{
			var startAngle = this._getStartAngle();
			var sweepAngle = this._getSweepAngle();
			if (sweepAngle == (0))
			{
				// A zero step would never advance the loops below, so a zero sweep is widened to
				// 1.
				sweepAngle = (1);
			}
			var angleStep = sweepAngle;
			if (sweepAngle > (32))
			{
				angleStep = (sweepAngle / 6);
			}
			else if (sweepAngle > (24))
			{
				angleStep = (sweepAngle / 4);
			}
			var center = this._getCenter();
			var radius = this._getRadius();
			var innerRadius = this._getInnerRadius();
			var locations = new List<IPoint>();
			{
				var angle = startAngle;
				while ((angle <= startAngle + sweepAngle))
				{
					locations.push(DrawingFactory.buildPoint(center.x + GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * radius, center.y + GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * radius));
					angle += angleStep;
				}
			}
			if (innerRadius == (0))
			{
				locations.push(this._getCenter().clone());
			}
			else
			{
				var innerAngle = startAngle;
				while ((innerAngle <= startAngle + sweepAngle))
				{
					locations.push(DrawingFactory.buildPoint(center.x + GrapeCity.DataVisualization.TypeScript.Math.cos(innerAngle) * innerRadius, center.y + GrapeCity.DataVisualization.TypeScript.Math.sin(innerAngle) * innerRadius));
					innerAngle += angleStep;
				}
			}
			return locations;
		}
		/// <summary>
		/// Nodes deeper than level 1 that have a null key get no view. Children share this plot and
		/// pass a null style builder.
		/// </summary>
		protected override IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel)
		{
			if (dataModel._depth() > (1))
			{
				if ((dataModel.key == null))
				{
					return null;
				}
			}
			return new _SunburstPointView(this._owner, this, dataModel, null);
		}
		/// <summary>
		/// After storing the geometry, the sector from start to start+sweep is turned into polygon
		/// point lists. These are stored as the base view's xs/ys before the shape-changed
		/// notification.
		/// </summary>
		public void layout(IPoint center, double radius, double innerRadius, double startAngle, double sweep)
		{
			this._center = center;
			this._radius = radius;
			this._innerRadius = innerRadius;
			this._startAngle = startAngle;
			this._sweepAngle = sweep;
			{
				var shape = _GraphicsUtility.createPtsFromRadialBar(this._getStartAngle(), (this._getSweepAngle() + this._getStartAngle()), this._getRadius(), this._getInnerRadius(), this._getCenter(), (39));
				this._setXs(shape._xs);
				this._setYs(shape._ys);
				this._afterShapeChanged();
			}
		}
		protected override void _drawView(IRender render, IRenderContext context)
		{
			this._pipeLine._flush(render, context);
		}
		public void _draw(IRender render, IRenderContext context)
		{
			this._getGraphicsShape()._drawShape(render, context);
		}
		/// <summary>
		/// The first check compares squared distances, so both radius bounds are inclusive; the
		/// second check tests the angle in degrees.
		/// </summary>
		public bool _contains(IPoint point)
		{
			var dx = point.x - this._getCenter().x;
			var dy = point.y - this._getCenter().y;
			var dSqr = dx * dx + dy * dy;
			var innerRadiusSqr = this._getInnerRadius() * this._getInnerRadius();
			var radiusSqr = this._getRadius() * this._getRadius();
			if (dSqr < innerRadiusSqr || dSqr > radiusSqr)
			{
				return false;
			}
			var sweepAngle = (this._getSweepAngle() * (180) / GrapeCity.DataVisualization.TypeScript.Math.PI);
			// This is the segment's end angle, normalized. The double modulo below keeps the
			// backward distance in [0, 360) even when the C# `%` result is negative. For example,
			// with start 0 and sweep 90°, a point at 45° is 45 back (inside), but a point at −45°
			// is 135 back (outside).
			var ptRelAngle = _AngleHelper._normalizeAngle(this._getStartAngle() * (180) / GrapeCity.DataVisualization.TypeScript.Math.PI + sweepAngle);
			var pointAngle = (GrapeCity.DataVisualization.TypeScript.Math.atan2((dy), (dx))) * (180) / GrapeCity.DataVisualization.TypeScript.Math.PI;
			if ((((ptRelAngle - pointAngle) % 360 + 360) % 360 > sweepAngle)) // the point lies back from the end angle by more than the sweep
			{
				return false;
			}
			return true;
		}
		public override bool _contains(double x, double y)
		{
			return this._contains(DrawingFactory.buildPoint(x, y));
		}
		public bool _cutOff()
		{
			return false;
		}
		public override IDataLabelView _createDataLabelView(GrapeCity.DataVisualization.Options.IPlotConfigTextOption option)
		{
			var dataLabel = this._dataLabel();
			return dataLabel != null ? new _SunburstPointDataLabelView(this, dataLabel, option) : null;
		}
		/// <summary>
		/// Returns null when the z-level differs, when the view is hidden, when the pipeline does
		/// not contain the point, or when the optional predicate rejects the result.
		/// </summary>
		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			if (this._zLevel != currentZLevel)
			{
				return null;
			}
			if (!this._isVisible() || !this._pipeLine.contains(point))
			{
				return null;
			}
			var result = new HitTestResult(point, this, this, ElementType.DataPoint, null);
			if ((prediction != null) && (!prediction.predicate(result)))
			{
				return null;
			}
			return result;
		}
		private bool _isVisibleByPolicy()
		{
			// With no policy set, every point passes this check.
			var pointVisibilityPolicy = this._owner._getPointVisibilityPolicy();
			if (((object)pointVisibilityPolicy) != null)
			{
				if ((!pointVisibilityPolicy._shouldVisible(this)))
				{
					return false;
				}
			}
			return true;
		}
		public ISunburstPointView _getParentPointView()
		{
			return this._parentPointView;
		}
		/// <summary>
		/// This is a pre-order walk. The cancel flag is checked on entry to each node, so a
		/// callback that sets it stops every node visited after it. A null context skips the check.
		/// </summary>
		public void _traversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context) where TContext : ITraverseContext
		{
			if (((object)context) != null)
			{
				if (context._cancel)
				{
					return;
				}
			}
			callback.Invoke(this, context);
			foreach (var child in this._children)
			{
				((ISunburstPointView)child)._traversePointView<TContext>(callback, context);
			}
		}
		/// <summary>
		/// Visits the children last-to-first and then the node itself, so descendants are handled
		/// before their ancestors. This walk has no cancel check.
		/// </summary>
		public void _deepLastTraversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context)
		{
			foreach (var child in ArrayExtension.reverse(this._children.slice()))
			{
				((ISunburstPointView)child)._deepLastTraversePointView<TContext>(callback, context);
			}
			callback.Invoke(this, context);
		}
		/// <summary>
		/// Visibility is checked recursively up the parent chain, so hiding any ancestor hides its
		/// whole subtree.
		/// </summary>
		public override bool _isVisible()
		{
			if (((object)this._parentPointView) != null)
			{
				if ((!this._parentPointView._isVisible()))
				{
					return false;
				}
			}
			if ((!this._isVisibleByPolicy()))
			{
				return false;
			}
			return base._isVisible();
		}
	}
}
