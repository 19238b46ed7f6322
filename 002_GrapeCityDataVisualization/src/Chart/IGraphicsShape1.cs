/*
 * Styled, clippable shape drawn with a render and context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGraphicsShape1 : IWithStyle, IWithClipping
    {
        void _drawShape(IRender render, IRenderContext context);
    }
}
