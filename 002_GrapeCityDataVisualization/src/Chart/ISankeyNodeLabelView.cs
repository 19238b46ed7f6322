/*
 * Sankey node label, an IOverlapLabelView, that lays itself out with a render and a context.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeLabelView: IOverlapLabelView
    {
        void _layout(IRender render, IRenderContext context);
    }
}
