/*
 * Draws the XY bar legend symbol as a square centered in the symbol rectangle, with each side
 * equal to the rectangle's shorter side. The square is filled using the legend's quadrangle style.
 * When a bar border radius is set, that series style is dropped before the bordered rectangle is
 * built.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianXyBarLegendSymbolView : _CartesianBarLegendSymbolView
    {
        public _CartesianXyBarLegendSymbolView(ILegendItemView legendItemView) : base(legendItemView, _CartesianXyBarLegendSymbolStyleBuilder._cartesianXyBarLegendSymbolStyleBuilder())
        {
        }

        /// <summary>
        /// The plot's own bar border radius takes precedence; the chart-wide bar setting is used
        /// only when the plot gives none.
        /// </summary>
        IBorderRadiusOption GetBorderRadius()
        {
            var bar = _getPlotDefinition()._getDvConfigOption().bar;
            var barOption = _getPlotDefinition()._plotConfigOption.bar;
            var result = barOption?.borderRadius;
            if (result == null && bar != null)
            {
                result = bar.borderRadius;
            }
            return result;
        }

        public override void _render(IRender render, IRenderContext context)
        {
            var rec = _getRectangle();
            // For example, a 30 by 12 rectangle with left 0 gives w = 12, so the square starts at
            // x = 15 - 6 = 9 and spans 12 by 12 from the top.
            var w = rec.width < rec.height ? rec.width : rec.height;

            var barRec = DrawingFactory.buildRectangle((rec.right+rec.left) / 2-w / 2, rec.top, w, w);

            var seriesStyle = _LegendUtility._getQuadrangleStyle(this, _hasSelectionInPlotArea());

            var borderRadius = GetBorderRadius();
            
            if (borderRadius != null)
            {
                if (!_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius)
                || !_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
                {
                    seriesStyle = null;
                }
            }

            foreach (var shape in _LegendSymbolUtility._buildRectangleWithBorder(barRec, _buildStyle(context), seriesStyle))
            {
                shape._draw(render);
            }
        }
    }
}
