/*
 * Sankey node label that lays itself out with a renderer and context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeLabelView : IOverlapLabelView, ILabelView, IView, IQueryInterface
    {
        void _layout(IRender render, IRenderContext context);
    }
}
