/*
 * Disposable UI button with settable background, fill and stroke colors, stroke width, text and a
 * click callback, plus a refresh method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.Options;

    public interface IUIButton : IDisposable
    {
        IColorOption _backgroundColor { get; set; }
        IColorOption _fill { get; set; }
        IColorOption _stroke { get; set; }
        double? _strokeWidth { get; set; }
        string _text { get; set; }
        ICallback _onClick { get; set; }
        void _refresh();
    }
}
