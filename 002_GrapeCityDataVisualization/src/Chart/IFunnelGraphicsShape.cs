/*
 * Styled, clippable funnel shape for the IGraphicsShape1 path. Its outline is given as six named
 * points at top, neck and bottom, also as point, x and y lists, with a width at each level. Each
 * side gets its own border style from the render context, so edges can be styled separately.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFunnelGraphicsShape : IGraphicsShape1, IWithStyle, IWithClipping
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
