/*
 * Hoverable trendline item in a Cartesian overlay with a link to its overlay view, a settable
 * label, a style, and separate x and y coordinate lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITrendlineCartesianOverlayItemView : ICartesianOverlayItemView, IHoverView
    {
        ITrendlineCartesianOverlayView _cartesianTrendlineOverlayView();
        string _label();
        void _setLabel(string value);
        IStyle _getStyle();
        List<double> _xs();
        List<double> _ys();
    }
}
