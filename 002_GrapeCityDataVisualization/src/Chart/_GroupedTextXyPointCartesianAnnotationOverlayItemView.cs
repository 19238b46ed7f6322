/*
 * A grouped text item tied to a single point view. Its identity is a hash built from that point
 * view's id and the owning overlay's id.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _GroupedTextXyPointCartesianAnnotationOverlayItemView : GrapeCity.DataVisualization.Chart._GroupedTextXyCoordinatePointCartesianAnnotationOverlayItemView
	{
		/// <summary>
		/// The point view this item belongs to. Here it is used only for the identity.
		/// </summary>
		protected readonly GrapeCity.DataVisualization.Chart.ICartesianPointView _pointView = default(GrapeCity.DataVisualization.Chart.ICartesianPointView);
		public _GroupedTextXyPointCartesianAnnotationOverlayItemView(GrapeCity.DataVisualization.Chart.IAnnotationCartesianOverlayView overlayView, GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView, GrapeCity.DataVisualization.Chart.ICartesianPointView pointView, GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView hostItemView) : base(overlayView, overlayGroupView, hostItemView)
		{
			this._pointView = pointView;
		}

		protected override string _createIdentityContent()
		{
			// No item count is mixed in, so one point view and overlay pair always hashes to the
			// same identity, whatever the order in which items were built.
			return GrapeCity.DataVisualization.Chart._Utility._hashCode("_groupedTextPointXY"   +
			this._pointView._id()   +
			this._owner._id());
		}
	}
}
