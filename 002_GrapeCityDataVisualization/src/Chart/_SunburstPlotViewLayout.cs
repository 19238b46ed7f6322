/*
 * Fits the sunburst into a rectangle, centred in it, with a radius equal to the configured
 * fraction of half the shorter side; the inner radius argument is scaled by that radius before
 * layout.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SunburstPlotViewLayout : ISunburstPlotViewLayout
	{

		private readonly double _radius;
		public _SunburstPlotViewLayout(double radius)
		{
			this._radius = radius;
		}

		public void _layout(IRender render, IRectangle rectangle, IRenderContext context, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
		{
			// For a 400 by 300 rectangle and a fraction of 0.95, the radius is 142.5.
			var radius = Math.min(rectangle.width / 2, rectangle.height / 2) * this._radius;
			var cp = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2, rectangle.top + rectangle.height / 2);
			new _SunburstLayout().covert(rootPointView, cp.x, cp.y, startAngle, sweep, innerRadius * radius, radius, offset, render);
		}

	}
}
