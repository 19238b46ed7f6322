/*
 * Definition for a list of layouts that holds plot and axis options, visits each layout definition
 * through a callback and finds data schemas by name, sharing config, legend, color and symbol
 * providers.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILayoutListDefinition: IDefinition, IWithDvConfigOption, IWithPlotAreaOption,
        IWithLegendOptionPicker, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        List<IPlotOption> _plotOptions { get; }
        List<IAxisOption> _axisOptions { get; }

        void _traverseLayoutDefinition(ITraverseDefinitionCallBack<ILayoutDefinition> callback);

        IDataSchema _findDataSchema(string name);
    }
}
