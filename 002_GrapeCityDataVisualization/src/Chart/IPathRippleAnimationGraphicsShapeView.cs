/*
 * Animated path shape that yields its ripple path for a given pixel amount or a given percentage.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathRippleAnimationGraphicsShapeView: IAnimationGraphicsShapeView
    {
        IPath _getRipplePathByPixel(double pixel);
        IPath _getRipplePathByPercentage(double percentage);
    }
}
