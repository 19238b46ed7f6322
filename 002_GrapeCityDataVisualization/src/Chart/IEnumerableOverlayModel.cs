/*
 * Overlay model exposing its overlay items as a list of item models.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEnumerableOverlayModel : IOverlayModel, IViewModel, IModel, IQueryInterface
    {
        List<IOverlayItemModel> overlayItems { get; }
    }
}
