/*
 * Text overlay item model that also carries a settable text symbol option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextGroupOverlayItemModel : ITextOverlayItemModel
    {
        ITextPlotTextSymbolOption symbol { get; set; }
    }
}
