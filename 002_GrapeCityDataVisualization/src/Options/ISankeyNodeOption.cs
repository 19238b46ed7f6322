using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Options for nodes on Sankey Plot.
    /// </summary>
    public interface ISankeyNodeOption : IOption
    {
        /// <summary>
        /// Options for style of the nodes in Sankey plot.
        /// </summary>
        IStyleOption style { get; set; }

        /// <summary>
        /// Options for palette of nodes.
        /// </summary>
        List<IPaletteItemOption> palette { get; set; }

        /// <summary>
        /// How a node is displayed when hovering over the node.
        /// </summary>
        IStyleOption hoverStyle { get; set; }

        /// <summary>
        /// How a node is displayed when selecting the node.
        /// </summary>
        IStyleOption selectedStyle { get; set; }

        /// <summary>
        /// How a node is displayed when not selecting the node.
        /// </summary>
        IStyleOption unselectedStyle { get; set; }

        /// <summary>
        /// Space between nodes in px
        /// </summary>
        double? nodeGap { get; set; }

        /// <summary>
        /// Inner angle between nodes, in rad (0 &lt;= padAngle &lt;= PI/2).
        /// </summary>
        double? padAngle { get; set; }

        /// <summary>
        /// Width of nodes.
        /// </summary>
        double? width { get; set; }

        /// <summary>
        /// Border radius of nodes.
        /// </summary>
        IBorderRadiusOption borderRadius { get; set; }
    }
}
