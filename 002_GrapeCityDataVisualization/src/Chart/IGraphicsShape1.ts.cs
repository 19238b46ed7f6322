/*
 * Styled shape that draws itself given both a renderer and a render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGraphicsShape1 : IWithStyle
    {
        void _drawShape(IRender render, IRenderContext context);
    }
}
