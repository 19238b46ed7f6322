/*
 * Root Dv definition holding the config option, plot options and async resource pool; it finds
 * data schemas by name, creates the IDvView, and inherits tooltip, color and symbol providers.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDvDefinition : IDefinition, IWithPluginObjectBuilder, IWithTooltipDefinition, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        IConfigOption _dvConfigOption { get; }
        List<IPlotOption> _plotOptions { get; }
        IAsyncResourcePool _asyncResourcePool { get; }
        IDataSchema _findDataSchema(string name);
        IDvView _createView();
    }
}
