/*
 * Definition of a plot area that joins many capability interfaces and exposes its plot area
 * option. _createView builds the plot area's view for a given owner dv view and an integer index.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAreaDefinition : ILayoutListDefinition, IDefinition, IWithPluginObjectBuilder, IWithDvConfigOption, IWithPlotAreaOption, IWithTooltipDefinition, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        IPlotAreaOption _plotAreaOption { get; }
        IPlotAreaView _createView(IDvView ownerView, int index);
    }
}
