/*
 * Draws a straight line symbol from the first two points of a stored polyline. The drawing uses
 * the symbol's matrix, between beginTransform and restoreTransform, and the base render call is
 * also inside that scope.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 横线
    /// </summary>
    public class _DashSymbol : _BaseSymbol, IDashSymbol, ISymbol
    {
        /// <summary>
        /// 图形对象
        /// </summary>
        public IPolylineShape dash
        {
            get;
            private set;
        }

        public _DashSymbol(IPolylineShape dash, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.dash = dash;
        }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            // A polyline with fewer than two points draws no line, but the transform scope still
            // opens and closes. Any points after the second are ignored.
            if(dash.points.Count>=2)
            {
                var p0 = dash.points.get(0);
                var p1 = dash.points.get(1);
                render.drawLine(p0.x, p0.y, p1.x, p1.y, null, this.matrix);
            }
            
            render.restoreTransform();
        }
    }
}
