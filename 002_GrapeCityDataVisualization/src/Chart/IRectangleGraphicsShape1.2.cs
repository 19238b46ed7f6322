/*
 * Styled graphics shape holding a rectangle exposed through get/set methods.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleGraphicsShape1 : IGraphicsShape1, IWithStyle
    {

        IRectangle _getRect();
        void _setRect(IRectangle value);

    }
}
