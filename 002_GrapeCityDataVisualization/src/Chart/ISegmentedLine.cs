/*
 * Line split into segments, where each segment keeps its own list of x values and its own list of
 * y values.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISegmentedLine
    {
        List<List<double>> _getSegmentXs();

        List<List<double>> _getSegmentYs();

        double _getSegmentCount();

        bool _isEmpty();
    }
}
