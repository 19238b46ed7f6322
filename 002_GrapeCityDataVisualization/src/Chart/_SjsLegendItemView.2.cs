/*
 * Legend item view for Sjs legends: it takes item spacing from the owning _SjsItemizedLegendView
 * and sizes the symbol from the label font size and the symbolSize option.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsLegendItemView : _LegendItemView
    {
        public _SjsLegendItemView(ILegendView ownerView, ILegendItemDataModel data) : base(ownerView, data){}
        protected override double _itemSpace()
        {
            // Delegates to the owning legend's font-based spacing.
            return ((_getLegendView() is _SjsItemizedLegendView)? (_getLegendView())as _SjsItemizedLegendView :null)._itemSpace();
        }

        protected override ISize _calculateSymbolSize(IRender render)
        {
            double fontSize, symbolHeight, symbolWidth;
            ISjsLegendSymbolSizeOption symbolSizeOption;

            // When the data carries its own size and the symbol is shown, the symbol view decides
            // the size.
            if (this._data._size != null && this._symbolView._showSymbol()) {
                return this._symbolView._calculateSymbolSize(render);
            }
            // The label style is applied inside a begin/restore transform pair so reading the font
            // size leaves the render state unchanged; a font size that does not parse falls back
            // to 11.
            render.beginTransform();
            this._applyLegendItemLabelStyle(render);
            fontSize  = Functions.parseFloat(render.fontSize);
            if (Functions.isNaN(fontSize)) {
                fontSize  = 11;
            }
            render.restoreTransform();
            symbolWidth  = 12;
            // Defaults are a width of 12 and 0.7 times the font size, so a font size of 11 gives a
            // height of 7.7.
            symbolHeight  = 0.7 * fontSize;
            symbolSizeOption  = ((this._getLegendView() as _SjsItemizedLegendView))._sjsOption().symbolSize;
            if (symbolSizeOption != null) {
                if (symbolSizeOption.height != null) {
                    symbolHeight  = symbolSizeOption.height.Value;
                }
                if (symbolSizeOption.width != null) {
                    // An option width is never allowed below the symbol height.
                    symbolWidth  = Math.max(symbolSizeOption.width.Value, symbolHeight);
                }
            }

            {
                var symbolView = (this._symbolView);
                // Only the line-style symbol views use the width; every other symbol is a square
                // with sides equal to the height.
                if(!(symbolView is _CartesianLineLegendSymbolView)&&!(symbolView is _LineLegendSymbolView)&&!(symbolView is _OverlayLineSymbol)){
                    return DrawingFactory.buildSize(symbolHeight, symbolHeight);
                }
            }
            return DrawingFactory.buildSize(symbolWidth, symbolHeight);
        }
    }
}
