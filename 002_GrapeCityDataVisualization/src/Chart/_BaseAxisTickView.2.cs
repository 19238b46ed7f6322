/*
 * Draws one axis tick as a line segment, built once in the constructor from the rotated line's
 * start and end points and the given style; with no rotated line there is no segment and nothing
 * is drawn.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _BaseAxisTickView : _BaseView<IAxisView>, IAxisTickView, IView, IQueryInterface {
		private readonly ILineGraphicsShape _shape;

		public _BaseAxisTickView(IAxisView axisView, double tick, _RotatedLine rotateLine, IStyle style) : base(axisView) {
			_tick = tick;
			_rotateLine = rotateLine;
			_shape = rotateLine != null
			? new _LineGraphicsShape(
				rotateLine.startPoint.x,
				rotateLine.startPoint.y,
				rotateLine.endPoint.x,
				rotateLine.endPoint.y,
				style,
				null,
				null)
			: null;
		}

		public double _tick { get; private set; }

		public _RotatedLine _rotateLine { get; private set; }

		protected override void _drawView(IRender render, IRenderContext context) {
			var line = _shape;
			if (line == null) {
				return;
			}

			line._draw(render);
		}
	}
}
