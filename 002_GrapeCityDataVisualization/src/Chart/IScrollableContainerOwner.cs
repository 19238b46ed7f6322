/*
 * Disposable owner that can scroll its container to a given x, y.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IScrollableContainerOwner:IDisposable
    {
        void _scrollTo(double x, double y);
    }
}
