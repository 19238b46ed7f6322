/*
 * Configuration source for a sankey plot. Nodes and flows each get their own value color provider,
 * palette color provider and color iterator. It also supplies a comparer for ordering views, the
 * node label definition, the node text and tooltip options, the flow tooltip option and the
 * overall sankey config option.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotDefinition : IPlotDefinition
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

        ISankeyPlotConfigOption _getSankeyPlotConfigOption();
    }
}
