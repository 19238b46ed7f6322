/*
 * Itemized legend item that also supplies a builder for its symbol style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemizedOverlayLegendItemDataModel : IItemizedLegendItemDataModel
    {
        ILegendSymbolStyleBuilder _getLegendSymbolStyleBuilder();
    }
}
