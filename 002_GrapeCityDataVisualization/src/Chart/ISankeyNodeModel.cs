/*
 * Model of a sankey node with its value and its text, tooltip and style options, plus settable
 * hover and selected flags.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeModel : IViewModel
    {
        DataValueType value { get; }

        IPlotConfigTextOption text { get; }

        IPlotConfigTooltipOption tooltip { get; }

        IStyleOption style { get; }

        bool hover { get; set; }

        bool selected { get; set;  }
    }
}
