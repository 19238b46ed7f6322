/*
 * Draws the legend symbol for xy bar series as a bordered square, sized to the shorter side of the
 * symbol rectangle and centered horizontally, styled by the xy bar style builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianXyBarLegendSymbolView : _CartesianBarLegendSymbolView
    {
        public _CartesianXyBarLegendSymbolView(ILegendItemView legendItemView) : base(legendItemView, _CartesianXyBarLegendSymbolStyleBuilder._cartesianXyBarLegendSymbolStyleBuilder())
        {
        }

        public override void _render(IRender render, IRenderContext context)
        {
            IRectangle a = _getRectangle();
            // E.g. a 40x12 rectangle at left 0 gives a 12x12 square whose left edge is at 20 - 6 =
            // 14.
            double b = a.width < a.height ? a.width : a.height;
            IRectangle c = DrawingFactory.buildRectangle((a.right + a.left) / 2 - b / 2, a.top, b, b);
            GrapeCity.DataVisualization.Options.IQuadrangleStyleOption d = _LegendUtility._getQuadrangleStyle(this, context.hasSelectionInPlotArea);
            GrapeCity.DataVisualization.Options.IBorderRadiusOption e = _getPlotDefinition()._getDvConfigOption().bar?.borderRadius;
            // When the bar config sets a non-empty horizontal or vertical border radius, the
            // quadrangle style is dropped and the square is built with a null quadrangle style.
            if (e != null)
            {
                if (_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(e.horizontalRadius) == false || _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(e.verticalRadius) == false)
                    d = null;
            }
            IStyle f = _buildStyle(context);
            foreach (IGraphicsShape g in _LegendSymbolUtility._buildRectangleWithBorder(c, f, d))
                g._draw(render);
        }
    }
}
