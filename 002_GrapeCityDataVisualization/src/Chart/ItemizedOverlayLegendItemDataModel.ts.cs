/*
 * Models one entry of an overlay itemized legend. Its title comes from a getter callback unless an
 * item option supplies explicit text. It hands out the symbol view, symbol style and label view
 * builders used to draw the entry.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedOverlayLegendItemDataModel : _BaseLegendItemDataModel<IItemizedLegendDataModel>, IOverlayLegendItemDataModel
    {
        private readonly ILegendSymbolViewBuilder symbolViewBuilder;
        private readonly ILegendSymbolStyleBuilder symbolStyleBuilder;
        private readonly StringGetter getter;
        private string _textValue;

        /// <summary>
        /// getter() is evaluated once here to seed the base class; the delegate itself is kept, so
        /// later titles follow its current value.
        /// </summary>
        public _ItemizedOverlayLegendItemDataModel(IItemizedLegendDataModel owner, StringGetter getter, ILegendSymbolViewBuilder symbolViewBuilder, IStringFormatting stringFormatting, ILegendSymbolStyleBuilder symbolStyleBuilder) : base(owner, getter(), stringFormatting)
        {
            this.getter = getter;
            this.symbolViewBuilder = symbolViewBuilder;
            this.symbolStyleBuilder = symbolStyleBuilder;
        }

        public ILegendSymbolStyleBuilder _getLegendSymbolStyleBuilder()
        {
            return this.symbolStyleBuilder;
        }

        public override ILegendSymbolViewBuilder _getLegendSymbolViewBuilder()
        {
            return this.symbolViewBuilder;
        }

        public override void _applyOption(ILegendItemOption option)
        {
            if (option != null)
            {
                // Only non-null text replaces the stored override, so a later option without text
                // leaves an earlier override in place.
                if (option.text != null)
                {
                    this._textValue = option.text;
                }
            }
            // This call runs even when option is null.
            base._applyOption(option);
        }

        public override string _title()
        {
            if (this._textValue != null)
            {
                return this._textValue;
            }

            // With no text override, a getter returning "Series A" gives the title "Series A".
            return this.getter();
        }

        public override ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder()
        {
            // Every entry gets the same lazily created builder instance.
            return _OverlayLegendItemLabelViewBuilder._legendItemLabelViewBuilder();
        }

    }
}
