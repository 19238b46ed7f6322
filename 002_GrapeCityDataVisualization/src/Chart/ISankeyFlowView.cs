/*
 * View of one sankey flow that links to its plot view and its source and target node views, holds
 * a settable color and an optional weight, and converts itself to a flow model.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyFlowView : IPointView
    {
        double? _weight { get; }

        ISankeyPlotView _getSankeyPlotView();

        ISankeyNodeView _getSourceNodeView();

        ISankeyNodeView _getTargetNodeView();

        ISankeyFlowModel _toSankeyFlowModel();

        IColor _color { get; set; }

        int _getIndex();

        double _getShowWeight();
    }
}
