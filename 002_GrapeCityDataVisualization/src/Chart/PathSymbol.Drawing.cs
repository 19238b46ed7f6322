/*
 * Draws a symbol whose shape is a path and decides whether a point hits it. Rendering wraps the
 * base symbol drawing and the path drawing in one begin/restore transform pair and passes the
 * symbol's matrix to drawPath. Hit testing first needs the base check to pass. It then maps the
 * point into the path's own coordinates: it offsets the point from the centre of the symbol
 * rectangle, divides by the first and fourth matrix values, and adds the centre of the path
 * bounds. A point counts as a hit if it lies inside the fill or within the stroke width of the
 * outline.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class PathSymbol : Symbol, IPathSymbol
    {
        public PathSymbol(
            IPath path,
            IStyle style,
            IMatrix matrix,
            IRectangle rectangle,
            PathFillType fillType = PathFillType.Nonzero) :
            base(style, matrix, rectangle)
        {
            this.path = path;
            this.fillType = fillType;
        }

        public IPath path { get; private set; }

        public PathFillType fillType { get; private set; }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            render.drawPath(path, fillType, default(LineCap), default(LineJoin), null, matrix);
            render.restoreTransform();
        }

        public override bool contains(IPoint point)
        {
            if (!base.contains(point))
            {
                return false;
            }

            var p = DrawingFactory.buildPoint(point.x - _rectangle.left, point.y - _rectangle.top);

            // The stroke width stays 1 when there is no style or the style has no strokeWidth, and
            // it sets how far from the outline a point still counts as a hit.
            var lineWidth = 1.0;
            if (style != null)
            {
                if (style.strokeWidth != null)
                {
                    lineWidth = style.strokeWidth.Value;
                }
            }

            var rectangle = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);

            // convert point to path coordinate
            var p2 = DrawingFactory.buildPoint(
                (p.x - _rectangle.width / 2) / matrix.values.get(0) + rectangle.center.x,
                (p.y - _rectangle.height / 2) / matrix.values.get(3) + rectangle.center.y);
            // Example: rectangle left 10, top 20, size 40×40, first and fourth matrix values 2,
            // path bounds centred at the origin. Point (40, 30) becomes (30, 10) relative to the
            // rectangle, then (10, -10) about its centre, then (5, -5) in path coordinates.
            if (_PathUtil._contain(path, p2.x, p2.y))
            {
                return true;
            }

            return _PathUtil._containStroke(path, lineWidth, p2.x, p2.y);
        }
    }
}
