/*
 * Declares the definition of one layout, which holds plot options, visits its plot definitions,
 * finds data schemas by name and combines config, plot area, tooltip, legend, color and symbol
 * providers. A separate queryable builder creates it from a layout list definition, an encoding
 * option, plot options and axis options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILayoutDefinition :
        IDefinition,
        IWithDvConfigOption,
        IWithPlotAreaOption,
        IWithTooltipDefinition,
        IWithLegendOptionPicker,
        IWithPaletteColorProvider,
        IWithValueColorProvider,
        IWithSymbolDefinitionProvider
    {
        List<IPlotOption> _plotOptions { get; }

        void _traversePlotDefinition(ITraverseDefinitionCallBack<IPlotDefinition> callback);

        IDataSchema _findDataSchema(string name);

        // 内部方法
        ILayoutView _createView(ILayoutListView ownerView);
    }

    public interface ILayoutDefinitionBuilder : IQueryInterface
    {
        ILayoutDefinition _buildLayoutDefinition(ILayoutListDefinition definition, ILayoutEncodingOption option, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions);    
    }
}
