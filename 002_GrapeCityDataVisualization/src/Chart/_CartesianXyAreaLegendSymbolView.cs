
/*
 * Area legend symbol for XY charts: when symbols are shown it renders like the cartesian area
 * symbol; otherwise it draws a bordered square.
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
            }
            else
            {
                var rectangleView = _getRectangle();
                // The square side is the smaller rectangle dimension, so the square always fits.
                var r = rectangleView.width < rectangleView.height ? rectangleView.width : rectangleView.height;
                // The square is centered horizontally and aligned to the top. For example, with
                // left 0, right 20, top 0 and height 10, r is 10 and the square spans x 5 to 15.
                var shapes = _LegendSymbolUtility._buildRectangleWithBorder(DrawingFactory.buildRectangle((rectangleView.right + rectangleView.left) / 2 - r / 2, rectangleView.top, r, r), _buildStyle(context), _LegendUtility._getQuadrangleStyle(this, _hasSelectionInPlotArea()));
                foreach (var shape in shapes)
                {
                    shape._draw(render);
                }
            }
        }
    }
}
