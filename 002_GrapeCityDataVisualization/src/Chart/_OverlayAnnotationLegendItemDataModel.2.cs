/*
 * Legend item data model for an overlay annotation. It keeps the symbol view builder and symbol
 * style builder given at construction and hands them back unchanged, while the owner, label and
 * string formatting go to the base legend item model.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Expression;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayAnnotationLegendItemDataModel : _BaseLegendItemDataModel<IItemizedLegendDataModel>, IOverlayLegendItemDataModel
    {
        private readonly ILegendSymbolViewBuilder _symbolViewBuilder;
        private readonly ILegendSymbolStyleBuilder _symbolStyleBuilder;
        public _OverlayAnnotationLegendItemDataModel(IItemizedLegendDataModel owner, ILegendSymbolViewBuilder symbolViewBuilder, string label, IStringFormatting stringFormatting, ILegendSymbolStyleBuilder symbolStyleBuilder)
        : base(owner, label, stringFormatting)
        {
            this._symbolViewBuilder = symbolViewBuilder;
            this._symbolStyleBuilder = symbolStyleBuilder;
        }
        public ILegendSymbolStyleBuilder _getLegendSymbolStyleBuilder()
        {
            return this._symbolStyleBuilder;
        }
        /// <summary>
        /// Overrides the base lookup to return the view builder passed to the constructor, which is
        /// null if the caller passed null.
        /// </summary>
        public override ILegendSymbolViewBuilder _getLegendSymbolViewBuilder()
        {
            return this._symbolViewBuilder;
        }
    }
}
