/*
 * Disposable container that can be activated, reporting the outcome as a bool, and deactivated.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{

    public interface IScrollableContainer : IDisposable
    {
        bool _activate();
        void _deactivate();
    }
}
