/*
 * Animated shape view that can run an update animation between two view caches at a given scale.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IUpdateAnimationGraphicsShapeView : IAnimationGraphicsShapeView
    {
        void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale);
    }
}
