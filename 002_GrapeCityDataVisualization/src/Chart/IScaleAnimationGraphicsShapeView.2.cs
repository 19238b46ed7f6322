/*
 * A shape view that runs a scale animation from a cached original state, driven either by a
 * percentage or by a pixel amount.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IScaleAnimationGraphicsShapeView : IAnimationGraphicsShapeView, IGraphicsShapeView, IView, IQueryInterface
    {
        void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage);

        void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel);
    }
}
