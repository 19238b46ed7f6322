/*
 * Configuration contract for Sankey plots. Nodes and flows each get their own value color
 * provider, palette color provider, color iterator and tooltip option. Nodes alone also get a
 * label definition and a text option.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotDefinition : IGenericPlotDefinition<ISankeyEncodingsDefinition>, IPlotDefinition,
        IDefinition, IWithDvConfigOption, IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider
    {
        IValueColorProvider _nodeValueColorProvider { get; }
        IValueColorProvider _flowValueColorProvider { get; }
        IComparer<IView> _visualViewOrderComparer { get; }

        ISankeyNodeLabelDefinition _getNodeLabelDefinition();
        IPaletteColorProvider _getNodePaletteColorProvider();
        IPaletteColorProvider _getFlowPaletteColorProvider();

        IColorIterator _getNodeColorIterator();
        IColorIterator _getFlowColorIterator();

        IPlotConfigTextOption _getNodeTextOption();
        IPlotConfigTooltipOption _getNodeTooltipOption();
        IPlotConfigTooltipOption _getFlowTooltipOption();
        /// <summary>
        /// Returns the Sankey-specific config option, alongside the general options inherited from
        /// IWithDvConfigOption and IWithPlotAreaOption.
        /// </summary>
        ISankeyPlotConfigOption _getSankeyPlotConfigOption();
    }
}
