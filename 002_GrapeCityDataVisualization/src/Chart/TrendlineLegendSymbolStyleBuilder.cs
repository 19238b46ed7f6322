/*
 * Builds a legend symbol style from a trendline's style so the symbol looks like the drawn line.
 */
namespace GrapeCity.DataVisualization.Chart
{
    class TrendlineLegendSymbolStyleBuilder: ILegendSymbolStyleBuilder
    {
        private readonly IStyle _style;
        public TrendlineLegendSymbolStyleBuilder(IStyle style)
        {
            _style = style;
        }
        public IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext renderContext, bool dispose)
        {
            IStyle _this = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            if (_style.stroke != null)
            {
                // The stroke color is used for the fill too, so a filled symbol shows the line
                // color.
                _this.fill = _style.stroke;
                _this.stroke = _style.stroke;
            }

            if (_style.strokeDasharray != null)
            {
                _this.strokeDasharray = _style.strokeDasharray;
            }
            
            if(_style.strokeWidth!= null){
                _this.strokeWidth = _style.strokeWidth.Value;
            }
            else
            {
                // When the trendline style gives no stroke width, the symbol gets width 1.
                _this.strokeWidth = 1;
            }

            return _this;
        }
    }
}
