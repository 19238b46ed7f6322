/*
 * Defines a list of layouts that share plugin, config, plot area, tooltip, legend, palette, value
 * color and symbol capabilities. It holds plot and axis option lists of the same types that the
 * layout definition builder takes. It looks up data schemas by name, which may return null, and
 * visits each layout definition through a callback.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILayoutListDefinition :
        IDefinition,
        IWithPluginObjectBuilder,
        IWithDvConfigOption,
        IWithPlotAreaOption,
        IWithTooltipDefinition,
        IWithLegendOptionPicker,
        IWithPaletteColorProvider,
        IWithValueColorProvider,
        IWithSymbolDefinitionProvider
    {
        void _traverseLayoutDefinition(ITraverseDefinitionCallBack<ILayoutDefinition> callback);

        List<IPlotOption> _plotOptions { get; }

        List<IAxisOption> _axisOptions { get; }

        IDataSchema? _findDataSchema(string name);
    }
}
