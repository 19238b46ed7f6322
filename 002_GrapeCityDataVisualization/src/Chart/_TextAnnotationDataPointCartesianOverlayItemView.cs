/*
 * Text annotation item attached to one cartesian data point, kept in _pointView. Its identity
 * hashes a type tag, the point view's id and the owner's id, so it depends only on the point and
 * the overlay, not on how many items the overlay already holds.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TextAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, ITextOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IWithDefinition<TDefinition>, IWithOption<TOption>, IAnnotationCartesianOverlayView
	{
		protected readonly ICartesianPointView _pointView;
		public _TextAnnotationDataPointCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView, string? groupName) : base(overlayView, overlayGroupView, groupName)
		{
			this._pointView = pointView;
		}

		protected override string _createIdentityContent()
		{
			return _Utility._hashCode("TextAnnotationDataPointCartesianOverlayItemView" + this._pointView._id() + this._owner._id());
		}
	}
}
