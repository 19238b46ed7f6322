/*
 * Draws a rectangle symbol from a shape stored by its center and size. The render override turns
 * the center into a top-left corner. It then draws with the symbol's own matrix, between
 * beginTransform and restoreTransform, and the base render call sits inside that same scope.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 正方形
    /// </summary>
    public class _BoxSymbol : _BaseSymbol, IBoxSymbol, ISymbol
    {
        /// <summary>
        /// 图形对象
        /// </summary>
        public IRectangleShape box
        {
            get;private set;
        }

		public _BoxSymbol(IRectangleShape box, IStyle style, IMatrix matrix, IRectangle rectangle)
			: base(style, matrix, rectangle)
		{
			this.box = box;
		}

		public override void render(IRender render, IRenderContext context)
		{
			render.beginTransform();
			base.render(render, context);
			// The corner is the center minus half the size. For example, center (10,10) with size
			// 4 by 6 gives a corner at (8,7), drawn 4 wide and 6 high.
			render.drawRect(box.center.x - box.size.width / 2, box.center.y - box.size.height / 2, box.size.width, box.size.height, null, this.matrix);
			render.restoreTransform();
		}
	}
}
