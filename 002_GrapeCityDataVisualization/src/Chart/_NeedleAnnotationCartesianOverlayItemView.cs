/*
 * Needle annotation item: it reuses the base line item's endpoint handling and draws a
 * _LineGaugeAnnotation, with width and endOffset copied from the needle option each time the
 * annotation is created.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _NeedleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, INeedleOverlayItemModel where TOption : class, INeedleOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IWithDefinition<TDefinition>, IWithOption<TOption>, IAnnotationCartesianOverlayView
	{
		public _NeedleAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
		{
		}

		protected override IAnnotation _createAnnotation()
		{
			return new _LineGaugeAnnotation(null, null)
			{
				width = this._getOption().width,
				endOffset = this._getOption().endOffset
			};
		}
	}
}
