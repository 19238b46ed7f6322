/*
 * Animation view cache holding lists of x and y values, each read and replaced through its own
 * getter and setter pair.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointAnimationViewCache: IAnimationViewCache
    {
        List<double> _getXs();
        void _setXs(List<double> value);
        List<double> _getYs();
        void _setYs(List<double> value);
    }
}
