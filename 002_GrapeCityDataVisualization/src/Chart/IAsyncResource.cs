/*
 * Declares a resource that reports completion and loads with a completion callback.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAsyncResource
    {
        bool _isCompleted();

        void _load(AsyncResourceCompleteCallBack callback);
    }
}
