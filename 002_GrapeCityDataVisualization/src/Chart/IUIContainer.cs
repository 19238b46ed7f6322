/*
 * Disposable UI container that can be activated, deactivated and asked whether it is active.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IUIContainer : IDisposable
    {
        bool _isActive();
        bool _activate();
        void _deactivate();
    }
}
