/*
 * Draws legend symbols for xy area series: when symbols are shown, the base area symbol is drawn;
 * otherwise a bordered square styled from the related quadrangle style is drawn.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianXyAreaLegendSymbolView : _CartesianAreaLegendSymbolView
    {
        public _CartesianXyAreaLegendSymbolView(ILegendItemView legendItemView, bool symbols) : base(legendItemView, symbols)
        {
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (_showSymbol())
            {
                base._render(render, context);
                return;
            }

            IRectangle a = _getRectangle();
            // The square's side is the smaller rectangle dimension, centered horizontally and
            // aligned to the top; e.g. a 30x10 rectangle at left 0 gives a 10x10 square at left
            // 10.
            double b = a.width < a.height ? a.width : a.height;
            IRectangle c = DrawingFactory.buildRectangle((a.right + a.left) / 2 - b / 2, a.top, b, b);
            IStyle d = _buildStyle(context);
            // The quadrangle style depends on whether the plot area currently has a selection.
            GrapeCity.DataVisualization.Options.IQuadrangleStyleOption e = _LegendUtility._getQuadrangleStyle(this, context.hasSelectionInPlotArea);
            foreach (IGraphicsShape f in _LegendSymbolUtility._buildRectangleWithBorder(c, d, e))
                f._draw(render);
        }
    }
}
