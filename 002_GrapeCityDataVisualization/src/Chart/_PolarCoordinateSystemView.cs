/*
 * Lays out a polar plot area and converts between points and polar values around its center.
 * Layout asks a policy for the plot rectangle and sets the radius and center from it before the
 * base layout runs, so the conversions need a completed layout first. Polar radian 0 maps to the
 * point at center.y minus the radius, while the trigonometric functions measure from the positive
 * x axis, so the conversions shift angles by a quarter turn.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart{
public
class _PolarCoordinateSystemView<TDefinition> : _BaseCoordinateSystemView<ILayoutView, TDefinition, IPlotListView>, IPolarCoordinateSystemView, IPolarCoordinateSystemLayoutModel where TDefinition : class, IPolarCoordinateSystemDefinition {
	public _PolarCoordinateSystemView(ILayoutView ownerView, TDefinition definition) : base(ownerView, definition) {
		// Radius starts at 0 and center at null until the first layout; _toPoint and _toPolar read
		// center, so they need that layout first.
		_radius = 0;
		center = null;
	}

	protected override IPlotListView _createPlotListView() {
		return new _PlotListView<ICoordinateSystemView>(this);
	}

	private ICoordinateSystemViewLayoutPolicy _getCoordinateSystemLayoutPolicy(){
		// A policy built from the plot area plugins takes priority; the default polar policy
		// applies only when the builder collection returns none.
		var builders = this._definition._getPlotAreaOption().plugins;
		ICoordinateSystemViewLayoutPolicy layoutPolicy = null;
		PluginCollection plugins;
		plugins = this._definition._pluginCollection;
		layoutPolicy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, builders, plugins);		
		if(layoutPolicy != null){
			return layoutPolicy;
		}
		return new _DefaultPolarCoordinateSystemViewLayoutPolicy();
	}

	double _radius;
	public double _getRadius(){
		return _radius;
	}
	IPoint center;
	public IPoint _getCenter(){
		return center;
	}

	public IPoint _toPoint(IPolarCoordinateValue polarCoordinateValue){
		var radius = polarCoordinateValue._radius;
		// The quarter-turn shift makes radian 0 point at center.y minus the radius; for example,
		// radius 10 and radian π/2 give center.x + 10, center.y.
		var radian = polarCoordinateValue._radian - Math.PI / 2;
		return DrawingFactory.buildPoint(radius * Math.cos(radian) + center.x,
			radius * Math.sin(radian) + center.y);
	}

	public IPolarCoordinateValue _toPolar(IPoint point){
		var radius = Math.sqrt((point.x - center.x) * (point.x - center.x) +
			(point.y - center.y) * (point.y - center.y));
		double radian = Math.atan2(point.y - center.y, point.x - center.x);
		// atan2 returns values from -π to π; wrapping negatives and then adding π/2 reverses the
		// shift in _toPoint, so results fall in [π/2, 5π/2). The point at center.y - 10 comes back
		// as radius 10 and radian 2π.
		if(radian < 0){
			radian = radian + 2 * Math.PI;
		}
		radian = radian + Math.PI / 2;
		return new _PolarCoordinateValue(radius, radian);
	}

	/// <summary>
	/// Applies the same quarter-turn shift as _toPoint but keeps the value polar, and returns a new
	/// object rather than changing the input.
	/// </summary>
	public IPolarCoordinateValue _adjustPolarCoordinateRadian(IPolarCoordinateValue polarCoordinateValue){		
		return new _PolarCoordinateValue(polarCoordinateValue._radius,
			polarCoordinateValue._radian - Math.PI / 2);
	}

	/// <summary>
	/// Wraps by whole turns into [0, _PI2), so -π/2 becomes 3π/2; NaN fails both tests and is
	/// returned unchanged.
	/// </summary>
	public double _normalizeRadian(double value){
		while(value < 0 || value >= _Utility._PI2){
			if(value < 0){
				value = (value + _Utility._PI2);
			}
			if(value >= _Utility._PI2){
				value = value - _Utility._PI2;
			}
		}
		return value;
	}

	public void _setRadius(double value){
		if(_radius != value){
			_radius = value;
		}
	}

	public void _setCenter(IPoint value){
		if(center != value){
			center = value;
		}
	}

	protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
		var measureResult = _getCoordinateSystemLayoutPolicy()._layoutCoordinateSystem(render, rectangle, context, this);
		var plotRect = measureResult._plotLogicRect;
		// The circle fits the shorter side of the plot rectangle, so a 300 by 200 rectangle gives
		// radius 100, centred in that rectangle.
		_radius = Math.min(plotRect.width, plotRect.height) / 2;
		this.center= plotRect.center;
		base._layoutContent(render, rectangle, context);
	}
}
}
