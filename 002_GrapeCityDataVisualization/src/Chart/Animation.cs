/*
 * Declares callbacks that receive a finished async resource or a finished resource pool, and a
 * view that carries flags for whether its animation is playing and visible.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate void AsyncResourceCompleteCallBack(IAsyncResource resource);
    public delegate void AsyncResourcePoolCompleteCallBack(IAsyncResourcePool pool);

    public interface IAnimationView : IView
    {
        bool _animationPlaying { get; set; }
        bool _animationVisible { get; set; }
    }
}
