/*
 * Needle overlay view: it inherits the line view's build step, which makes one item only when
 * start and end are both set, and creates a needle item in place of the line item. The overridden
 * factory seeds start and end the same way the line view does, so both views read the option
 * values alike.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _NeedleAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition> : _LineAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition> where TOwnerView : class, ICartesianPlotView where TOption : class, INeedleOverlayOption where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
	{
		public _NeedleAnnotationCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
		{
		}

		protected override IAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
		{
			// The item's owner type is this needle view, which is how the item reaches the needle
			// option's width and endOffset.
			_NeedleAnnotationCartesianOverlayItemView<TOption, TDefinition, _NeedleAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>> _lineAnnotationCartesianOverlayItemView = new _NeedleAnnotationCartesianOverlayItemView<TOption, TDefinition, _NeedleAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
			if (_lineAnnotationCartesianOverlayItemView != null)
			{
				_lineAnnotationCartesianOverlayItemView._setStart(_lineAnnotationCartesianOverlayItemView._parseExcelExpression(this._getOption().start));
				_lineAnnotationCartesianOverlayItemView._setEnd(_lineAnnotationCartesianOverlayItemView._parseExcelExpression(this._getOption().end));
			}
			return _lineAnnotationCartesianOverlayItemView;
		}
	}
}
