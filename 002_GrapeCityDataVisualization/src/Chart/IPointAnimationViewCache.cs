/*
 * Animation view cache that stores a point's x and y value lists through paired getter and setter
 * methods.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointAnimationViewCache : IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        List<double> _getXs();
        void _setXs(List<double> value);
        List<double> _getYs();
        void _setYs(List<double> value);
    }
}
