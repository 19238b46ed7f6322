/*
 * Creates text annotation items at coordinate values and merges texts that share a group name and
 * position. When an item is needed and the option has a group name, the text coordinate-value
 * overlays on the plot with that group name are searched for an item at an equal coordinate. A
 * match yields a grouped item wrapping the existing one; otherwise a plain text item is made. The
 * chosen item is then bound to its coordinate value. Layout draws only the text items, inside one
 * render transform.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TextAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>, ITextAnnotationCoordinateValueCartesianOverlayView
		where TOwnerView : class, ICartesianPlotView
		where TOption : class, ITextGroupOverlayOption
		where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
	{
		public _TextAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression) : base(ownerView, definition, coordinateValueExpression)
		{
		}

		public string _getGroupName()
		{
			return this._getOption().groupName;
		}

		protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView)
		{
			IShapeAnnotationCartesianOverlayItemView? textAnnotationCartesianOverlayItemView = this.createSameGroupNameTextCoordinateView(overlayGroupView, coordinateValue);
			if (textAnnotationCartesianOverlayItemView != null)
			{
				textAnnotationCartesianOverlayItemView._bindCoordinateValue(coordinateValue);
			}
			return textAnnotationCartesianOverlayItemView;
		}

		//_TextAnnotationCoordinateValueCartesianOverlayView
		private ITextAnnotationCartesianOverlayItemView? findSameCoordinateValueTextView(IPlotView plotView, ICoordinateValue coordinateValue, string groupName)
		{
			// Shared context for the traversal callback: it carries the match out in result and
			// the _cancel flag back to the traversal.
			__FwkObject_11<ITextAnnotationCartesianOverlayItemView> context = new __FwkObject_11<ITextAnnotationCartesianOverlayItemView>();
			plotView._traverseOverlayView<__FwkObject_11<ITextAnnotationCartesianOverlayItemView>>(delegate (IOverlayView overlayView, __FwkObject_11<ITextAnnotationCartesianOverlayItemView> _context)
			{
				if (!(overlayView is IAnnotationOverlayView))
				{
					return;
				}
				if (!(overlayView is IAnnotationCartesianOverlayView))
				{
					return;
				}
				if (!(overlayView is ITextAnnotationCoordinateValueCartesianOverlayView))
				{
					return;
				}
				// Views in other groups are skipped; the group names are compared with ordinal
				// string equality.
				if (((ITextAnnotationCoordinateValueCartesianOverlayView)overlayView)._getGroupName() != groupName)
				{
					return;
				}
				foreach (IAnnotationOverlayItemView annotationOverlayItemView in ((ITextAnnotationCoordinateValueCartesianOverlayView)overlayView)._getAnnotationOverlayItemViews())
				{
					if (!(annotationOverlayItemView is ITextAnnotationCartesianOverlayItemView))
					{
						continue;
					}
					// Coordinates are compared with the shared coordinate-value equality comparer,
					// not by reference.
					if (!_CoordinateValueEqualityComparer._coordinateValueEqualityComparer._equalsWith(coordinateValue, ((ITextAnnotationCartesianOverlayItemView)annotationOverlayItemView)._coordinateValue()))
					{
						continue;
					}
					_context.result = (ITextAnnotationCartesianOverlayItemView)annotationOverlayItemView;
					// Records the first matching item of this view and sets _cancel on the
					// context; the caller reads result once the traversal returns.
					_context._cancel = true;
					return;
				}
			}, context);
			return context.result;
		}

		private IShapeAnnotationCartesianOverlayItemView? createSameGroupNameTextCoordinateView(ICartesianOverlayGroupView overlayGroupView, ICoordinateValue coordinateValue)
		{
			string? @group = this._getOption().groupName;
			// Without a group name no search is made, and a plain item is created with a null
			// group name.
			if (@group != null)
			{
				ITextAnnotationCartesianOverlayItemView? textAnnotationCartesianOverlayItemView = this.findSameCoordinateValueTextView(this._getCartesianPlotView(), coordinateValue, @group);
				if (textAnnotationCartesianOverlayItemView != null)
				{
					// The grouped item is given the existing text item found at the same
					// coordinate.
					return new _GroupedTextAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, textAnnotationCartesianOverlayItemView);
				}
			}
			return new _TextAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, @group);
		}

		//_TextAnnotationCoordinateValueCartesianOverlayView
		protected override void _layoutContent(IRender render, IRenderContext? context)
		{
			// Items that are not text items are skipped; every item laid out shares the transform
			// opened here and closed by restoreTransform.
			render.beginTransform();
			foreach (IAnnotationOverlayItemView annotationOverlayItemView in this._getAnnotationOverlayItemViews())
			{
				if (!(annotationOverlayItemView is ITextAnnotationCartesianOverlayItemView))
				{
					continue;
				}
				annotationOverlayItemView._layout(render, context);
			}
			render.restoreTransform();
		}
	}
}
