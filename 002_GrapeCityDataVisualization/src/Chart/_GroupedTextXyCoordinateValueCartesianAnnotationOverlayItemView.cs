/*
 * A grouped text item made for an overlay's coordinate value. Its identity hash mixes the owning
 * overlay's id with how many item views that overlay holds at the time of the call.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _GroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView : _GroupedTextXyCoordinatePointCartesianAnnotationOverlayItemView
	{
		protected override string _createIdentityContent()
		{
			// The item count makes identities differ between items of one overlay as long as the
			// count differs at each call.
			return GrapeCity.DataVisualization.Chart._Utility._hashCode("_groupedTextXY"   +
			this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count.ToString());
		}

		public _GroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView(GrapeCity.DataVisualization.Chart.IAnnotationCartesianOverlayView overlayView, GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView, GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView hostItemView) : base(overlayView, overlayGroupView, hostItemView)
		{
		}
	}
}
