/*
 * Declares a bar shape. It gives its rectangle, border radius option, a quadrangle style, and a
 * separate style for each of the four borders, each taken from a render context.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarGraphicsShape : IGraphicsShape1
    {
        IRectangle _getBarRectangle();

        IBorderRadiusOption _getBorderRadius();

        /// <summary>
        /// The parameter is named content here, while the border getters use context.
        /// </summary>
        IStyle _getQuadrangleStyle(IRenderContext content);

        IStyle _getTopBorderStyle(IRenderContext context);

        IStyle _getBottomBorderStyle(IRenderContext context);

        IStyle _getLeftBorderStyle(IRenderContext context);

        IStyle _getRightBorderStyle(IRenderContext context);
    }
}
