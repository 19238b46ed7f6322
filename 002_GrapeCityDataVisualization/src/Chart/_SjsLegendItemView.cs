/*
 * A legend item whose spacing comes from its owning _SjsItemizedLegendView and whose symbol size
 * follows the label font or the Sjs symbol size option. When the data carries its own size and the
 * symbol is shown, the symbol view decides the size instead.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsLegendItemView : _LegendItemView
    {
        public _SjsLegendItemView(ILegendView ownerView, ILegendItemDataModel data)
            : base(ownerView, data)
        {
        }
        protected override double _itemSpace()
        {
            // The owner must be a _SjsItemizedLegendView; any other owner makes the cast null and
            // the call fail.
            return (_getLegendView() as _SjsItemizedLegendView)._itemSpace();
        }
        protected override ISize _calculateSymbolSize(IRender render)
        {
            double? dataSize = _data._size;
            if (dataSize.HasValue && _symbolView._showSymbol())
            {
                return _symbolView._calculateSymbolSize(render);
            }
            // The label style is applied only between beginTransform and restoreTransform, long
            // enough to read its font size; a NaN size falls back to a default.
            render.beginTransform();
            _applyLegendItemLabelStyle(render);
            double fontSize = Functions.parseFloat(render.fontSize);
            if (Functions.isNaN(fontSize))
            {
                fontSize = dp.d(85);
            }
            render.restoreTransform();
            double symbolWidth = dp.d(87);
            double symbolHeight = fontSize * dp.d(27);
            ISjsLegendSymbolSizeOption symbolSize = (_getLegendView() as _SjsItemizedLegendView)._sjsOption().symbolSize;
            // Option values override the defaults, and the width is never smaller than the height.
            // For example, height 10 with width 6 gives a width of 10.
            if (symbolSize != null)
            {
                double? heightNullable = symbolSize.height;
                if (heightNullable.HasValue)
                {
                    symbolHeight = (double)heightNullable.Value;
                }
                double? widthNullable = symbolSize.width;
                if (widthNullable.HasValue)
                {
                    symbolWidth = Math.max((double)widthNullable.Value, symbolHeight);
                }
            }
            ILegendSymbolView symbolView = _symbolView;
            // Only the three line-type symbols use the wider width. Any other symbol is a square
            // whose side is the height, so height 10 and width 30 give 30 by 10 for lines but 10
            // by 10 otherwise.
            if (symbolView is _CartesianLineLegendSymbolView || symbolView is _LineLegendSymbolView || symbolView is _OverlayLineSymbol)
            {
                return DrawingFactory.buildSize(symbolWidth, symbolHeight);
            }
            return DrawingFactory.buildSize(symbolHeight, symbolHeight);
        }
    }
}
