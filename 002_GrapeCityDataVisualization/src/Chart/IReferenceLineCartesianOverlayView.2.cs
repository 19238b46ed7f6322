/*
 * Cartesian overlay view for reference lines, returning its line definition and the list of item
 * views it holds.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineCartesianOverlayView :
        ICartesianOverlayView,
        IView, IQueryInterface, IIdentityView,
        IViewModel,
        IWithLabelViewTraversal
    {
        IReferenceLineDefinition _referenceLineOverlayDefinition();
        List<ICartesianOverlayItemView> _itemViews();
    }

}
