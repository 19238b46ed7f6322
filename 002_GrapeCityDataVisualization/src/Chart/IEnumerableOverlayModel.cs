using System.Collections.Generic;
using System.Util;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEnumerableOverlayModel : IOverlayModel, IViewModel, IModel, IQueryInterface
    {
        /// <summary>
        /// Overlay made up of a list of item models.
        /// </summary>
        List<IOverlayItemModel> overlayItems { get; }
    }
}
