/*
 * Styled, clippable graphics shape whose rectangle can be read and replaced.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleGraphicsShape1:IGraphicsShape1,IWithStyle,IWithClipping
    {
        IRectangle _getRect();

        void _setRect(IRectangle value);
    }
}
