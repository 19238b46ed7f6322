/*
 * Draws a polygon symbol. The stored polygon's points are split into parallel x and y lists, and
 * both lists go to drawPolygon with the symbol's matrix. All of this, including the base render
 * call, happens between beginTransform and restoreTransform.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 菱形
    /// </summary>
    public class _DiamondSymbol : _BaseSymbol, IDiamondSymbol, ISymbol
    {
        /// <summary>
        /// 图形对象
        /// </summary>
        public IPolygonShape diamond
        {
            get;private set;
        }

		public _DiamondSymbol(IPolygonShape diamond, IStyle style, IMatrix matrix, IRectangle rectangle)
			: base(style, matrix, rectangle)
		{
			this.diamond = diamond;
		}

		public override void render(IRender render, IRenderContext context)
		{
			render.beginTransform();
			base.render(render, context);

            // Both lists are mapped from the same point list in the same order, so entry i of x
            // and entry i of y make up one vertex.
            var x = diamond.points.map(a => a.x);
            var y = diamond.points.map(a => a.y);

            render.drawPolygon(x, y, null, this.matrix);

            render.restoreTransform();
		}
	}
}
