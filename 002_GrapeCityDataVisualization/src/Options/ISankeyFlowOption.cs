using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Options for flows on Sankey Plot.
    /// </summary>
    public interface ISankeyFlowOption : IOption
    {
        /// <summary>
        /// Options for style of the flows in Sankey plot.
        /// </summary>
        IDataPointStyleOption style { get; set; }

        /// <summary>
        /// Options for palette of flows.
        /// </summary>
        List<IPaletteItemOption> palette { get; set; }

        /// <summary>
        /// Options for color mode of flows.
        /// </summary>
        SankeyColorMode colorMode { get; set; }

        /// <summary>
        /// Options for style of a flow when hovering over the flow.
        /// </summary>
        IDataPointStyleOption hoverStyle { get; set; }

        /// <summary>
        /// Options for style of a flow when selecting the flow.
        /// </summary>
        ISelectionStyleOption selectedStyle { get; set; }

        /// <summary>
        /// Options for style of a flow when not selecting the flow.
        /// </summary>
        ISelectionStyleOption unselectedStyle { get; set; }
    }
}
