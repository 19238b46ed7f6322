/*
 * Holds a legend item for an overlay annotation. The label and string formatting go to the base
 * class, and the symbol view builder and style builder given at construction are kept unchanged
 * and handed back to whoever draws the legend symbol.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayAnnotationLegendItemDataModel : _BaseLegendItemDataModel<IItemizedLegendDataModel>, IOverlayLegendItemDataModel
    {
        readonly ILegendSymbolViewBuilder symbolViewBuilder;
        readonly ILegendSymbolStyleBuilder symbolStyleBuilder;

        /// <summary>
        /// Both builders are stored as given, with no null check, so a null builder here surfaces
        /// later when the symbol is built or styled.
        /// </summary>
        public _OverlayAnnotationLegendItemDataModel(IItemizedLegendDataModel owner, ILegendSymbolViewBuilder symbolViewBuilder, string label, IStringFormatting stringFormatting, ILegendSymbolStyleBuilder symbolStyleBuilder) : base(owner, label, stringFormatting)
        {
            this.symbolViewBuilder = symbolViewBuilder;
            this.symbolStyleBuilder = symbolStyleBuilder;
        }

        public ILegendSymbolStyleBuilder _getLegendSymbolStyleBuilder()
        {
            return symbolStyleBuilder;
        }

        public override ILegendSymbolViewBuilder _getLegendSymbolViewBuilder()
        {
            return symbolViewBuilder;
        }
    }
}
