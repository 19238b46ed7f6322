/*
 * Cartesian trendline overlay that lists its item views, offers a default style and can traverse
 * its label views.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITrendlineCartesianOverlayView : ICartesianOverlayView, IWithLabelViewTraversal
    {
        List<ICartesianOverlayItemView> _itemViews();
        IStyle _getDefaultStyle();
    }
}
