namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The model of the symbol of a legend item.
    /// </summary>
    public interface ILegendItemSymbolModel : IViewModel, IShapeModel
    {
        const string interfaceName = "ILegendItemSymbolModel";
    }
}
