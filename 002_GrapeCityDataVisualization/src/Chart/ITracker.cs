/*
 * Tracker that can be hit tested by point and draws itself with a render.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //Internal definition
    public interface ITracker : IWithContains
    {
        void _drawTracker(IRender render);
    }
}
