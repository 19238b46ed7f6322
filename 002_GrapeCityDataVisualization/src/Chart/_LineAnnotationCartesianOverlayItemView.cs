/*
 * Concrete line annotation item: it keeps all endpoint, visibility and interface behaviour of the
 * base line item and only supplies a plain _LineAnnotation as the annotation it draws.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, IAnnotationOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IWithDefinition<TDefinition>, IWithOption<TOption>, IAnnotationCartesianOverlayView
	{
		public _LineAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
		{
		}

		// _LineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		protected override IAnnotation _createAnnotation()
		{
			return new _LineAnnotation();
		}
	}
}
