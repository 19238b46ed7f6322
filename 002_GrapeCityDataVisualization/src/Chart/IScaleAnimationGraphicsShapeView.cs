/*
 * Scale animation from a cached starting state, driven either by a percentage or by a pixel
 * amount.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface IScaleAnimationGraphicsShapeView :IAnimationGraphicsShapeView
    {
        void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage);

        void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel);
    }
}
