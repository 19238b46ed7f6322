/*
 * Data model for one overlay legend item whose title comes from a string getter unless an item
 * option gives custom text. It carries the symbol view builder and style builder handed to it and
 * always supplies the overlay label view builder. _OverlayItemizedLegendDataModel, declared
 * alongside it, is the legend-level model whose default initializer is an overlay initializer
 * built from itself and its definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _ItemizedOverlayLegendItemDataModel : _BaseLegendItemDataModel<IItemizedLegendDataModel>, IOverlayLegendItemDataModel {
        private readonly ILegendSymbolViewBuilder symbolViewBuilder;
        private readonly ILegendSymbolStyleBuilder symbolStyleBuilder;

        private readonly StringGetter stringGetter;
        /// <summary>
        /// Null until an option supplies text; once set, a later option with null text does not
        /// clear it.
        /// </summary>
        private string _customTitle;

        public _ItemizedOverlayLegendItemDataModel(IItemizedLegendDataModel owner, StringGetter getter, ILegendSymbolViewBuilder symbolViewBuilder, IStringFormatting stringFormatting, ILegendSymbolStyleBuilder symbolStyleBuilder)
            : base(owner, getter(), stringFormatting) {
            this.stringGetter = getter;
            this.symbolViewBuilder = symbolViewBuilder;
            this.symbolStyleBuilder = symbolStyleBuilder;
        }

        public ILegendSymbolStyleBuilder _getLegendSymbolStyleBuilder() {
            return symbolStyleBuilder;
        }

        public override ILegendSymbolViewBuilder _getLegendSymbolViewBuilder() {
            return this.symbolViewBuilder;
        }

        public override void _applyOption(ILegendItemOption? option) {
            if(option != null) {
                if(option.text != null){
                    // Stored before the base class applies the rest of the option.
                    this._customTitle = option.text;
                }
            }
            base._applyOption(option);
        }

        public override string _title() {
            if(this._customTitle != null) {
                return this._customTitle;
            }
            // Without custom text the getter is called on every request, so the title follows the
            // current source value.
            return this.stringGetter();
        }

        public override ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder() {
            return _OverlayLegendItemLabelViewBuilder._legendItemLabelViewBuilder();
        }
    }
    public class _OverlayItemizedLegendDataModel : _BaseItemizedLegendDataModel<IOverlayLegendDefinition> {
        public _OverlayItemizedLegendDataModel(IOverlayLegendDefinition definition) : base(definition) {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer() {
            // A new initializer is created on each call, bound to this model and its definition.
            return new _OverlayLegendInitializer(this, _definition);
        }
    }
}
