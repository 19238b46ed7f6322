/*
 * Draws a stock series' legend symbol as one horizontal line through the middle of its inner
 * rectangle. Layout creates the line with a style from the shared stock style builder. Render
 * rebuilds that style before every draw, so selection or filter changes made since layout still
 * show.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockLegendSymbolView : _LegendSymbolView
    {
        /// <summary>
        /// Null until layout runs. Render draws nothing before then.
        /// </summary>
        private ILineGraphicsShape _symbol;

        public _StockLegendSymbolView(ILegendItemView legendItemView) 
            : base(legendItemView, _DefaultLegendSymbolColorBuilder._defaultLegendSymbolColorBuilder(), _StockLegendSymbolStyleBuilder._stockLegendSymbolStyleBuilder())
        {
        }

        protected override void _applyOther()
        {
            // If a related series style is found, it is merged into the symbol's data-point
            // option. The style builder later combines that option with the related point styles.
            var seriesViewStyle = _LegendUtility._getRelativedSeriesViewStyle(this);
            if (seriesViewStyle != null)
            {
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(this._getDataPointStyleOption(), seriesViewStyle);
            }
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var center = innerRectangle.center;
            this._symbol = new _LineGraphicsShape(innerRectangle.left, center.y, innerRectangle.right, center.y, _getStyle(context));
        }

        public override void _render(IRender render, IRenderContext context) 
        {
            if (this._symbol != null) 
            {
                this._applyStyleAboutState(this._symbol._getStyle(), context);

                this._symbol._draw(render);
            }
        }

        /// <summary>
        /// For the style of symbol.
        /// </summary>
        private IStyle _getStyle(IRenderContext context) 
        {
            // The style starts as a stroke of width 1, and the builder's style is laid over it.
            // The width therefore stays 1 unless the builder sets one.
            var style = _StyleUtility._buildStrokeStyle(null, null, 1, null, null);

            _StyleUtility._applyStyle(style, this._styleBuilder._buildLegendSymbolStyle(this, context, false));
            return style;
        }

        private void _applyStyleAboutState(IStyle symbolStyle, IRenderContext context) 
        {
            // Clearing first keeps properties from an earlier state from lingering when the new
            // style leaves them unset.
            _StyleUtility._clearStyle(symbolStyle);

            _StyleUtility._applyStyle(symbolStyle, this._getStyle(context));
        }
    }
}
