/*
 * Declares an overlay model that exposes its contents as a list of overlay item models.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IEnumerableOverlayModel : IOverlayModel
	{
		List<IOverlayItemModel> overlayItems { get; }
	}
}
