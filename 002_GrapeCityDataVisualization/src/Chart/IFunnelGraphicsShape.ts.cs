/*
 * Declares a drawable funnel shape whose top, neck and bottom edges each have left and right
 * corner points and a width. The outline is also exposed as a point list or as separate x and y
 * lists, and each side's border style is resolved from a render context.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFunnelGraphicsShape : IGraphicsShape1, IWithStyle
    {
        IPoint _getTopLeft();
        IPoint _getTopRight();
        IPoint _getNeckLeft();
        IPoint _getNeckRight();
        IPoint _getBottomLeft();
        IPoint _getBottomRight();
        List<IPoint> _getFunnelPoints();
        List<double> _getFunnelXs();
        List<double> _getFunnelYs();

        double _getTopWidth();
        double _getNeckWidth();
        double _getBottomWidth();

        IStyle _getTopBorderStyle(IRenderContext context);
        IStyle _getBottomBorderStyle(IRenderContext context);
        IStyle _getLeftBorderStyle(IRenderContext context);
        IStyle _getRightBorderStyle(IRenderContext context);
    }
}
