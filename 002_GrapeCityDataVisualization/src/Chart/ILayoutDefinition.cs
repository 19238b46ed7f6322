/*
 * Defines one layout. It combines plugin, config, plot area, tooltip, plot traversal, legend,
 * palette, value color and symbol capabilities with its own list of plot options. It can look up a
 * data schema by name, which may return null, and it creates its view inside an owning layout list
 * view. A builder creates it from a layout list definition, an encoding option, and lists of plot
 * and axis options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILayoutDefinition :
        IDefinition,
        IWithPluginObjectBuilder,
        IWithDvConfigOption,
        IWithPlotAreaOption,
        IWithTooltipDefinition,
        IWithTraversePlotDefinitions,
        IWithLegendOptionPicker,
        IWithPaletteColorProvider,
        IWithValueColorProvider,
        IWithSymbolDefinitionProvider
    {
        List<IPlotOption> _plotOptions { get; }

        IDataSchema? _findDataSchema(string name);

        ILayoutView _createView(ILayoutListView ownerView);
    }

    public interface ILayoutDefinitionBuilder: IQueryInterface
    {
        ILayoutDefinition _buildLayoutDefinition(ILayoutListDefinition definition, ILayoutEncodingOption option, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions);
    }
}
