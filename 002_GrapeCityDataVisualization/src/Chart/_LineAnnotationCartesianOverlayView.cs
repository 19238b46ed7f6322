/*
 * Builds the overlay item for a line annotation from its option. _buildOverlayItemViews creates at
 * most one item, for the first group view, and only when the option has both a start and an end.
 * _createOverlayItemView parses those two values as Excel expressions and seeds them into the new
 * item. Subclasses override _createOverlayItemView to change the item type while keeping this
 * build step.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition> where TOwnerView : class, ICartesianPlotView where TOption : class, ILineOverlayOption where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
	{
		public _LineAnnotationCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
		{
		}

		protected virtual IAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
		{
			_LineAnnotationCartesianOverlayItemView<TOption, TDefinition, _LineAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>> _lineAnnotationCartesianOverlayItemView = new _LineAnnotationCartesianOverlayItemView<TOption, TDefinition, _LineAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
			if (_lineAnnotationCartesianOverlayItemView != null)
			{
				// Start and end go through the item's Excel-expression parser before being stored,
				// and the item then parses the results again as coordinates.
				_lineAnnotationCartesianOverlayItemView._setStart(_lineAnnotationCartesianOverlayItemView._parseExcelExpression(this._getOption().start));
				_lineAnnotationCartesianOverlayItemView._setEnd(_lineAnnotationCartesianOverlayItemView._parseExcelExpression(this._getOption().end));
			}
			return _lineAnnotationCartesianOverlayItemView;
		}

		//_LineAnnotationCartesianOverlayView
		public override void _buildOverlayItemViews()
		{
			// Base items are built first, so the line item is appended after them.
			base._buildOverlayItemViews();
			foreach (ICartesianOverlayGroupView cartesianOverlayGroupView in this._getGroupViews())
			{
				TOption option = this._getOption();
				if (option.start == null)
				{
					// A missing start or end stops the loop, so no line item is created for any
					// group view.
					break;
				}
				if (option.end == null)
				{
					break;
				}
				IAnnotationCartesianOverlayItemView annotationCartesianOverlayItemView = this._createOverlayItemView(cartesianOverlayGroupView);
				this._getAnnotationOverlayItemViews().push(annotationCartesianOverlayItemView);
				// Returning after the first group view means an overlay holds one line item at
				// most.
				return;
			}
		}
	}
}
