/*
 * Declares a pool that takes resources to load, exposes a completed flag, and waits with a
 * callback.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAsyncResourcePool
    {
        bool completed { get; }

        void load(IAsyncResource resource);

        void wait(AsyncResourcePoolCompleteCallBack callback);
    }
}
