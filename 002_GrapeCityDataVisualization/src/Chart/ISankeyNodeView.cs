/*
 * View of one sankey node: it carries its data value, style builder, text and tooltip options and
 * palette color, reaches its sankey plot view, and reports its weight, index and internal style
 * option and converts itself to a node model.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeView : IView
    {
        DataValueType _value { get; }

        ISankeyNodeStyleBuilder _nodeStyleBuilder { get; }

        IPlotConfigTextOption _textOption { get; }

        IPlotConfigTooltipOption _tooltipOption { get; }

        IColor _paletteColor { get; }

        ISankeyPlotView _getSankeyPlotView();

        double _weight();

        ISankeyNodeModel _toSankeyNodeModel();

        IStyleOption _internalStyle();

        int _getIndex();
    }
}
