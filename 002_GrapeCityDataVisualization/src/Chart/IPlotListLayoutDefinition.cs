/*
 * Layout definition for a list of plots. It joins many capability interfaces, including traversal
 * of its plot definitions, and exposes lists of axis options and coordinate system definitions. It
 * is the layout definition that plot definition builders receive.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotListLayoutDefinition : ILayoutDefinition, IDefinition, IWithPluginObjectBuilder, IWithDvConfigOption,
        IWithPlotAreaOption, IWithTooltipDefinition, IWithTraversePlotDefinitions, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        List<IAxisOption> _axisOptions { get; }
        List<ICoordinateSystemDefinition> _coordinateSystemDefinitions { get; }
    }
}
