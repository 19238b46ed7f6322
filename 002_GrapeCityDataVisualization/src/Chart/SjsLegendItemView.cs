/*
 * Lays out one legend item for the itemized legend. Spacing comes from the owning
 * SjsItemizedLegendView, and the symbol size comes from the label's font size and the manager
 * option's symbolSize. Both casts need the owner to be a SjsItemizedLegendView.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class SjsLegendItemView : _LegendItemView
    {
        public SjsLegendItemView(ILegendView ownerView, ILegendItemDataModel data) : base(ownerView, data)
        {

        }

        protected override double _itemSpace()
        {
            return (this._getLegendView() as SjsItemizedLegendView)._itemSpace();
        }

        protected override ISize _calculateSymbolSize(IRender render)
        {
            // When the item data carries its own size and the symbol is shown, the symbol view
            // decides the size.
            if(this._data._size != null && this._symbolView._showSymbol())
            {
                return this._symbolView._calculateSymbolSize(render);
            }
            double fontSize = 0;
            double width = 9;
            // The label style is applied only to read render.fontSize, between the beginTransform
            // and restoreTransform pair.
            render.beginTransform();
            {
                this._applyLegendItemLabelStyle(render);
                fontSize = Functions.parseFloat(render.fontSize);
                if (Functions.isNaN(fontSize))
                {
                    // Falls back to 7 when the font size does not parse.
                    fontSize = 7;
                }
            }
            render.restoreTransform();

            // The default height is 70% of the font size, so 10 gives 7. The default width is 9.
            double height = fontSize*0.7;

            var symbolSize = (this._getLegendView() as SjsItemizedLegendView)._sjsOption().symbolSize;

            if (symbolSize != null)
            {
                var symbolHeight = symbolSize.height;
                if (symbolHeight != null)
                {
                    height = (double)symbolHeight;
                }
                var symbolWidth = symbolSize.width;
                if (symbolWidth != null)
                {
                    // Width is capped at the height, after any height override. A width of 20 with
                    // a height of 8 gives 8.
                    width = Math.min((double)symbolWidth, height);
                }
            }
            // Only line symbols use the separate width. Every other symbol is a square of side
            // height, so the option's width has no effect on it.
            if (_symbolView is _CartesianLineLegendSymbolView
                || _symbolView is _LineLegendSymbolView
                || _symbolView is _OverlayLineSymbol)
            {
                return DrawingFactory.buildSize(width,height);
            }
            return DrawingFactory.buildSize(height,height);
        }
    }
}
