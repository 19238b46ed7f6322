/*
 * Strategy that places a rankflow label view in a rectangle using a given label size.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRankflowLabelViewLayoutPolicy
    {
        void _layoutRankflowLableView(IRender render, IRectangle rectangle, IRenderContext context, IRankflowLabelView labelView, ISize labelSize);
    }
}
