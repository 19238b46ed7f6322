// Copies kept out of the build, moved unchanged from PolarCoordinateSystemView.2.0.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Polar coordinate system view whose radius and center come from the plot rectangle returned
	/// by its layout policy. The conversion methods treat radian 0 as straight up from the center,
	/// and the angle grows toward the positive x side first.
	/// </summary>
	public class _PolarCoordinateSystemView<TDefinition> : _BaseCoordinateSystemView<ILayoutView, TDefinition, IPlotListView>, IPolarCoordinateSystemView, IPolarCoordinateSystemLayoutModel where TDefinition : IPolarCoordinateSystemDefinition
	{
		/// <summary>
		/// Zero and null until _layoutContent runs. _toPoint and _toPolar read center.x and
		/// center.y, so calling them before layout dereferences a null center.
		/// </summary>
		private double radius;
		private IPoint center;
		public _PolarCoordinateSystemView(ILayoutView ownerView, TDefinition definition) : base(ownerView, definition)
		{
			this.radius = 0.0;
			this.center = null;
		}
		protected override IPlotListView _createPlotListView()
		{
			return new _PlotListView<ICoordinateSystemView>(this);
		}
		/// <summary>
		/// Asks the built-in policy builder collection, passing the plot area's plugin options and
		/// the definition's plugin collection. When that lookup returns null, it falls back to the
		/// default polar policy.
		/// </summary>
		private ICoordinateSystemViewLayoutPolicy getLayoutPolicy()
		{
			TDefinition definition = this._definition;
			System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> plugins = definition._getPlotAreaOption().plugins;
			definition = this._definition;
			PluginCollection pluginCollection = definition._pluginCollection;
			ICoordinateSystemViewLayoutPolicy layoutPolicy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, plugins, pluginCollection);
			if (layoutPolicy != null)
			{
				return layoutPolicy;
			}
			return new _DefaultPolarCoordinateSystemViewLayoutPolicy();
		}
		public double _getRadius()
		{
			return this.radius;
		}
		public GrapeCity.DataVisualization.Chart.IPoint _getCenter()
		{
			return this.center;
		}
		/// <summary>
		/// Subtracts π/2 before taking the cosine and sine so that radian 0 lands above the center.
		/// For example, radius 10 and radian π/2 give angle 0 and the point (center.x + 10,
		/// center.y).
		/// </summary>
		public GrapeCity.DataVisualization.Chart.IPoint _toPoint(GrapeCity.DataVisualization.Chart.IPolarCoordinateValue polarCoordinateValue)
		{
			double distance = polarCoordinateValue._radius;
			double angle = polarCoordinateValue._radian - GrapeCity.DataVisualization.TypeScript.Math.PI / 2;
			return DrawingFactory.buildPoint(distance * GrapeCity.DataVisualization.TypeScript.Math.cos(angle) + this.center.x, distance * GrapeCity.DataVisualization.TypeScript.Math.sin((double)angle) + this.center.y);
		}
		/// <summary>
		/// The distance is the Euclidean distance to the center. The angle from atan2 is moved into
		/// [0, 2π) and then shifted by +π/2, which undoes the -π/2 of _toPoint, so results lie in
		/// [π/2, 5π/2). For example, a point straight above the center at (cx, cy - r) gives -π/2,
		/// then 3π/2, then 2π.
		/// </summary>
		public GrapeCity.DataVisualization.Chart.IPolarCoordinateValue _toPolar(GrapeCity.DataVisualization.Chart.IPoint point)
		{
			double distance = GrapeCity.DataVisualization.TypeScript.Math.sqrt((double)((point.x - this.center.x) * (point.x - this.center.x) + (point.y - this.center.y) * (point.y - this.center.y)));
			double angle = GrapeCity.DataVisualization.TypeScript.Math.atan2((double)(point.y - this.center.y), (double)(point.x - this.center.x));
			if (angle < 0.0)
			{
				angle += 2 * GrapeCity.DataVisualization.TypeScript.Math.PI;
			}
			angle += GrapeCity.DataVisualization.TypeScript.Math.PI / 2;
			return new _PolarCoordinateValue(distance, angle);
		}
		/// <summary>
		/// Applies only the -π/2 shift that _toPoint uses, keeps the radius, and does not normalize
		/// the result.
		/// </summary>
		public GrapeCity.DataVisualization.Chart.IPolarCoordinateValue _adjustPolarCoordinateRadian(GrapeCity.DataVisualization.Chart.IPolarCoordinateValue polarCoordinateValue)
		{
			return new _PolarCoordinateValue(polarCoordinateValue._radius, polarCoordinateValue._radian - GrapeCity.DataVisualization.TypeScript.Math.PI / 2);
		}
		/// <summary>
		/// Adds or subtracts 2π until the value falls in [0, 2π): -π/2 becomes 3π/2, and 5π becomes
		/// π after two subtractions. A NaN input fails both comparisons and comes back unchanged.
		/// </summary>
		public double _normalizeRadian(double value)
		{
			while (value < 0.0 || value >= _Utility._PI2)
			{
				if (value < 0.0)
				{
					value += _Utility._PI2;
				}
				if (value >= _Utility._PI2)
				{
					value -= _Utility._PI2;
				}
			}
			return value;
		}
		/// <summary>
		/// For a double, the guard only skips an assignment of an equal value.
		/// </summary>
		public void _setRadius(double value)
		{
			if (this.radius != value)
			{
				this.radius = value;
			}
		}
		/// <summary>
		/// On the interface type, != compares references, so an equal point held in a different
		/// object still replaces the stored one.
		/// </summary>
		public void _setCenter(GrapeCity.DataVisualization.Chart.IPoint value)
		{
			if (this.center != value)
			{
				this.center = value;
			}
		}
		/// <summary>
		/// The radius is half the shorter side of the laid-out plot rectangle, for example 150 for
		/// a 400 by 300 rectangle. The radius and center are stored before base._layoutContent
		/// runs, so any conversions made during that call use the new rectangle rather than the
		/// previous one.
		/// </summary>
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			IRectangle rectangle2 = this.getLayoutPolicy()._layoutCoordinateSystem(render, rectangle, context, this)._plotLogicRect;
			this.radius = GrapeCity.DataVisualization.TypeScript.Math.min(rectangle2.width, rectangle2.height) / 2;
			this.center = rectangle2.center;
			base._layoutContent(render, rectangle, context);
		}
	}
}
