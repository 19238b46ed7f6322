/*
 * Layout definition for a list of plots. It combines the config, plot area, legend, palette, value
 * color and symbol provider interfaces, and adds axis options and coordinate system definitions.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotListLayoutDefinition : ILayoutDefinition, IWithDvConfigOption, IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        List<IAxisOption> _axisOptions { get; }
       
        List<ICoordinateSystemDefinition> _coordinateSystemDefinitions { get; }
    }
}
