/*
 * A view model that exposes the text of a legend item's label.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemLabelModel : IViewModel
    {
        string text { get; }
    }
}
