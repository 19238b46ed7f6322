/*
 * Cartesian overlay that holds the reference line item views, exposes its reference line option
 * and supports label view traversal.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Infra;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineCartesianOverlayView : ICartesianOverlayView, IWithLabelViewTraversal
    {
        IReferenceLineOverlayOption _getReferenceLineOverlayOption();

        List<ICartesianOverlayItemView> _itemViews();
    }
}
