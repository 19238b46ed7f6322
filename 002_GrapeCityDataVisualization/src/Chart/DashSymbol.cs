/*
 * Draws a dash symbol as a straight line between the first two points of its polyline, using the
 * symbol's matrix.
 */
using ds = dp;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class DashSymbol : Symbol, IDashSymbol
	{
		public IPolylineShape dash { get; private set; }

		public DashSymbol(IPolylineShape dash, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
		{
			this.dash = dash;
		}

		public override void render(IRender render, IRenderContext context)
		{
			render.beginTransform();

			// With fewer than two points, nothing is drawn and the base render is skipped as well,
			// but the transform is still opened and restored. Any points beyond the second are
			// ignored.
			if(this.dash.points.Count >= ds.a(2))
			{
				var start = dash.points.get<IPoint>(ds.a(0));
				var end = dash.points.get<IPoint>(ds.a(1));

				// Unlike the box symbol, the base symbol is rendered here before the line, so the
				// line is drawn on top of it.
				base.render(render, context);

				render.drawLine(
					start.x,
					start.y,
					end.x,
					end.y,
					null,
					this.matrix);
			}

			render.restoreTransform();
		}
	}
}
