/*
 * Overlay view tied to one Cartesian plot view, holding a list of overlay group views.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianOverlayView : IOverlayView
    {
        ICartesianPlotView _getCartesianPlotView();
        List<ICartesianOverlayGroupView> _getGroupViews();
    }
}
