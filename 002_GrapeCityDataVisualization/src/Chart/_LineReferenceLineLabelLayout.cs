/*
 * Positions the label of a straight cartesian reference line by measuring it and moving a
 * rectangle of that size to one of nine spots relative to the line's drawn end points. It reads
 * the overlay axis and the group's swap-axes flag to decide whether the line runs across or up the
 * screen. It then offsets the rectangle by the label size and half the stroke width so the label
 * sits above, below or beside the stroke.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineReferenceLineLabelLayout : IReferenceLineLabelLayout
	{
		private readonly IOverlayLabelOption option;
		private readonly IReferenceLineCartesianOverlayItemView item;

		public _LineReferenceLineLabelLayout(IReferenceLineCartesianOverlayItemView referenceLine)
		{
			option = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;
			this.item = referenceLine;
		}

		public void layout(IRender render, IRenderContext context)
		{
			IReferenceLineCartesianOverlayItemView item = this.item;
			IOverlayLabelOption option = this.option;
			AxisType axisType = item._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().axis;
			bool swapAxes = item._getCartesianGroupView()._getSwapAxes();
			_ReferenceLineLabelView labelView = item._labelView();
			ISize size = labelView._measure(render, null)._size;
			IRectangle rect = DrawingFactory.buildRectangle(0, 0, size.width, size.height);
			bool isHorizontal = axisType == AxisType.Y;
			OverlayLabelPosition position = option.position;
			double strokeWidth = item.getStrokeWidth().Value;
			List<double> xs = item._xs();
			List<double> ys = item._ys();
			// With fewer than two points there is no segment to anchor to, so the label is not
			// laid out at all.
			if (xs != null && ys != null && xs.Count >= 2 && ys.Count >= 2)
			{
				// A Y-axis line with unswapped axes, or an X-axis line with swapped axes, is drawn
				// horizontally, and ys[1] is taken as its screen y.
				if ((isHorizontal && !swapAxes) || (!isHorizontal && swapAxes))
				{
					// Sorting the two ends lets left and right positions work whichever way the
					// points were stored.
					double left = Math.min(xs[0], xs[1]);
					double right = Math.max(xs[0], xs[1]);
					switch (position)
					{
						case OverlayLabelPosition.TopCenter:
							// Example: left 100, right 300 and a label width of 50 give rect.left
							// 175, centring the label on the segment.
							rect.left = (left + right) / 2 - (rect.width / 2);
							// Top positions end half a stroke above the line, so the label does
							// not overlap the stroke.
							rect.top = ys[1] - strokeWidth / 2 - rect.height;
							break;
						case OverlayLabelPosition.TopLeft:
							rect.left = left;
							rect.top = ys[1] - strokeWidth / 2 - rect.height;
							break;
						case OverlayLabelPosition.TopRight:
							rect.left = right - rect.width;
							rect.top = ys[1] - strokeWidth / 2 - rect.height;
							break;
						case OverlayLabelPosition.MiddleLeft:
							rect.left = left;
							rect.top = ys[1] - rect.height / 2;
							break;
						case OverlayLabelPosition.MiddleRight:
							rect.left = right - rect.width;
							rect.top = ys[1] - rect.height / 2;
							break;
						case OverlayLabelPosition.MiddleCenter:
							rect.left = (left + right) / 2 - (rect.width / 2);
							rect.top = ys[1] - rect.height / 2;
							break;
						case OverlayLabelPosition.BottomCenter:
							rect.left = (left + right) / 2 - (rect.width / 2);
							// Bottom positions start half a stroke below the line.
							rect.top = ys[1] + strokeWidth / 2;
							break;
						case OverlayLabelPosition.BottomLeft:
							rect.left = left;
							rect.top = ys[1] + strokeWidth / 2;
							break;
						case OverlayLabelPosition.BottomRight:
							rect.left = right - rect.width;
							rect.top = ys[1] + strokeWidth / 2;
							break;
					}
				}
				else
				{
					// Otherwise the line is vertical at xs[0]. Top and bottom are its sorted y
					// ends, and labels are placed inside that span.
					double top = Math.min(ys[0], ys[1]);
					double bottom = Math.max(ys[0], ys[1]);
					switch (position)
					{
						case OverlayLabelPosition.TopCenter:
							rect.left = xs[0] - rect.width / 2;
							rect.top = top;
							break;
						case OverlayLabelPosition.BottomCenter:
							rect.left = xs[0] - rect.width / 2;
							rect.top = bottom - rect.height;
							break;
						case OverlayLabelPosition.TopLeft:
							// Left positions sit entirely left of the line, clearing half the
							// stroke, and right positions start half a stroke to its right.
							rect.left = xs[0] - rect.width - strokeWidth / 2;
							rect.top = top;
							break;
						case OverlayLabelPosition.BottomLeft:
							rect.left = xs[0] - rect.width - strokeWidth / 2;
							rect.top = bottom - rect.height;
							break;
						case OverlayLabelPosition.TopRight:
							rect.left = xs[0] + strokeWidth / 2;
							rect.top = top;
							break;
						case OverlayLabelPosition.MiddleLeft:
							rect.left = xs[0] - rect.width - strokeWidth / 2;
							// Centres the label vertically on the segment's midpoint.
							rect.top = (top + bottom) / 2 - rect.height / 2;
							break;
						case OverlayLabelPosition.MiddleRight:
							rect.left = xs[0] + strokeWidth / 2;
							rect.top = (top + bottom) / 2 - rect.height / 2;
							break;
						case OverlayLabelPosition.MiddleCenter:
							rect.left = xs[0] - rect.width / 2;
							rect.top = (top + bottom) / 2 - rect.height / 2;
							break;
						case OverlayLabelPosition.BottomRight:
							rect.left = xs[0] + strokeWidth / 2;
							rect.top = bottom - rect.height;
							break;
					}
				}
				// Only the rectangle is handed to the label view; no text angle or location is set
				// here.
				labelView._layout(render, rect, context);
			}
		}
	}
}
