/*
 * Disposable control that holds a list of UI buttons. It carries vertical and horizontal
 * alignment, orientation, margin and spacing settings, along with an active flag, bounds and a
 * refresh method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public interface IUIControl : IDisposable
    {
        List<IUIButton> _buttons { get; }
        VAlign _vAlign { get; set; }
        HAlign _hAlign { get; set; }
        Orientation _orientation { get; set; }
        IMarginOption _margin { get; set; }
        double? _space { get; set; }
        bool _isActive { get; set; }
        IRectangle _bounds { get; set; }
        void _refresh();
    }
}
