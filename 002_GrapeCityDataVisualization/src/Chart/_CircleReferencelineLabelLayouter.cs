/*
 * Positions the label of a circular reference line around the plot centre. It measures the label,
 * places a rectangle of that size on or beside the circle of the item's radius, then sets the
 * text's centre point and rotation before laying it out. The constructor reads the label option
 * once, and layout passes its position with the item's stroke width and radius to the private
 * routine.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CircleReferencelineLabelLayouter : IReferenceLineLabelLayout
	{
		private readonly IOverlayLabelOption option;
		private readonly ICircleReferenceLineCartesianOverlayItemView item;

		public _CircleReferencelineLabelLayouter(ICircleReferenceLineCartesianOverlayItemView referenceLine)
		{
			option = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;
			this.item = referenceLine;
		}

		public void layout(IRender render, IRenderContext context)
		{
			IOverlayLabelOption option = this.option;
			ICircleReferenceLineCartesianOverlayItemView item = this.item;
			_layout(render, item._labelView(), option.position, item.getStrokeWidth().Value, item._getRadius(), context);
		}

		private void _layout(IRender render, _ReferenceLineLabelView labelView, OverlayLabelPosition position, double strokeWidth, double radius, IRenderContext context)
		{
			ISize size = labelView._measure(render, null)._size;
			IRectangle rect = DrawingFactory.buildRectangle(0, 0, size.width, size.height);
			ICartesianPlotView plotView = item._getCartesianGroupView()._getCartesianPlotView();
			double cx = plotView._cx();
			double cy = plotView._cy();
			if (position == OverlayLabelPosition.TopLeft || position == OverlayLabelPosition.TopRight || position == OverlayLabelPosition.BottomLeft)
			{
				position = OverlayLabelPosition.MiddleLeft;
			}
			double angle = 0;
			switch (position)
			{
				case OverlayLabelPosition.TopCenter:
					rect.left = cx - rect.width / 2;
					// Puts the label just above the circle's top point, clearing half the stroke.
					rect.top = cy - radius - rect.height - strokeWidth / 2;
					break;
				case OverlayLabelPosition.BottomCenter:
					rect.left = cx - rect.width / 2;
					// Puts the label inside the circle, one stroke width below its top point.
					rect.top = cy - radius + strokeWidth;
					break;
				case OverlayLabelPosition.TopLeft:
					rect.left = cx - radius - strokeWidth / 2 - rect.width + (rect.width - rect.height) / 2;
					angle = Math.PI * 1.5;
					rect.top = cy - rect.height / 2;
					break;
				case OverlayLabelPosition.BottomLeft:
					rect.left = cx - radius + strokeWidth - (rect.width - rect.height) / 2;
					rect.top = cy - rect.height / 2;
					angle = Math.PI * 1.5;
					break;
				case OverlayLabelPosition.TopRight:
					rect.left = cx + radius + strokeWidth / 2 - (rect.width - rect.height) / 2;
					angle = Math.PI / 2;
					rect.top = cy - rect.height / 2;
					break;
				case OverlayLabelPosition.BottomRight:
					// Rotated a quarter turn, the box's visible extent swaps width and height, and
					// adding (width - height)/2 corrects for that. Example: cx 200, radius 80,
					// stroke 2 and a 40x10 box give left 200+80-40-2+15 = 253. The rotated text
					// then spans 268 to 278, just inside the circle's right edge.
					rect.left = cx + radius - rect.width - strokeWidth + (rect.width - rect.height) / 2;
					rect.top = cy - rect.height / 2;
					angle = Math.PI / 2;
					break;
			}
			// The text is anchored at the rectangle's centre, so the angle turns it in place.
			labelView._setTextLocation(rect.center);
			labelView._setTextAngle(angle);
			labelView._layout(render, rect, context);
		}
	}
}
