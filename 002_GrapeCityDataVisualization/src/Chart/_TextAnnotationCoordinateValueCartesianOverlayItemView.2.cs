/*
 * Text annotation item placed at a coordinate value; it differs from its base only in identity.
 * The identity hashes a type tag, the owner id and the owner's item count at call time, so an item
 * created when the count is different gets a different identity.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TextAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, ITextOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IWithDefinition<TDefinition>, IWithOption<TOption>, IAnnotationCartesianOverlayView
	{
		public _TextAnnotationCoordinateValueCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, string? groupName) : base(overlayView, overlayGroupView, groupName)
		{
		}

		protected override string _createIdentityContent()
		{
			return _Utility._hashCode("TextAnnotationCoordinateValueCartesianOverlayItemView" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count.ToString());
		}
	}
}
