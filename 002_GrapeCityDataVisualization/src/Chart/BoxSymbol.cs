/*
 * Draws a box symbol: a rectangle positioned from the stored shape's center and size and drawn
 * with the symbol's matrix. The base symbol is then rendered inside the same begin/restore
 * transform scope.
 */
using ds = dp;
namespace GrapeCity.DataVisualization.Chart
{
	public class BoxSymbol : Symbol, IBoxSymbol
	{
		public IRectangleShape box { get; private set; }

		public BoxSymbol(IRectangleShape box, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
		{
			this.box = box;
		}

		/// <summary>
		/// The corner is the center minus the width and height each divided by the same constant,
		/// so the box's position depends on that divisor as well as on the shape's size.
		/// </summary>
		public override void render(IRender render, IRenderContext context)
		{
			render.beginTransform();

			render.drawRect(
				this.box.center.x - this.box.size.width / ds.d(24),
				this.box.center.y - this.box.size.height / ds.d(24),
				this.box.size.width,
				this.box.size.height,
				null,
				this.matrix);

			base.render(render, context);

			render.restoreTransform();
		}
	}
}
