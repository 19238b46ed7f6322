/*
 * A line split into segments, with the x values and y values kept as parallel lists of lists.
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
