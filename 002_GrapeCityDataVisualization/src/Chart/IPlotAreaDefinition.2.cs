/*
 * Definition for a plot area. It combines the config, plot area, legend, palette, value color and
 * symbol provider interfaces, exposes its plot area option, and creates the plot area view for an
 * owner view and an identity.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAreaDefinition : ILayoutListDefinition, IWithDvConfigOption, IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        IPlotAreaOption _plotAreaOption { get; }
        IPlotAreaView _createView(IDvView ownerView, string identity);
    }
}
