/*
 * Decides whether tree map headers are visible.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeMapHeaderPolicy
    {
        bool _getHeaderVisible();
    }
}
