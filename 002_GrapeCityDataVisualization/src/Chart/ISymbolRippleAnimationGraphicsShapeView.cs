/*
 * Gives ripple animation symbols sized either by a pixel amount or by a percentage.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISymbolRippleAnimationGraphicsShapeView : IAnimationGraphicsShapeView
    {
        ISymbol _getRippleSymbolByPixel(double pixel);

        ISymbol _getRippleSymbolByPercentage(double percentage);
    }
}
