/*
 * Declares a base line. It returns data points or locations between a start and an end, and it
 * merges in points or paired x and y data value lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBaseLine
    {
        List<IPoint> _getDataPointsOnBaseLine(double start, double end);

        List<IXyLocation> _getLocationsOnBaseLine(double start, double end);

        void _mergeBaseLinePoints(List<IPoint> points);

        /// <summary>
        /// The x and y lists are passed as separate lists of doubles.
        /// </summary>
        void _mergeDataValuesToBaseLine(List<double> xDataValues, List<double> yDataValues);
    }
}
