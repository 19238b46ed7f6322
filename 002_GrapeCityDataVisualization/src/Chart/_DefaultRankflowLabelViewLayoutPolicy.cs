/*
 * Places a label's text view against an anchor rectangle, using the text option's position,
 * placement and offset. A Center position, or the enum's zero value, centers a label of the given
 * size on the rectangle. For any other position, the placement picks an edge. Inside puts the
 * label within that edge, moved inward by the offset, and every other position puts it outside,
 * moved away by the offset.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DefaultRankflowLabelViewLayoutPolicy : IRankflowLabelViewLayoutPolicy
	{
		public void _layoutRankflowLableView(IRender render, IRectangle rectangle, IRenderContext context, IRankflowLabelView labelView, ISize labelSize)
		{
			var textView = labelView._getTextView();
			var labelCenter = rectangle.center;

			var optionConfigText = labelView._getTextOption();
			// Without an option, the offset is 0 and the position is Center.
			double offset = optionConfigText != null ? optionConfigText.offset : 0; // 默认为0
			TextPosition position = (optionConfigText != null && optionConfigText.position != null ? optionConfigText.position.Value : TextPosition.Center);
			Placement titlePlacemnet = optionConfigText != null ? optionConfigText.placement : default(Placement);

			if (position == TextPosition.Center || position == default(TextPosition))
			{
				// no offset
				var dataLabelRect = labelSize.width == rectangle.width && labelSize.height == rectangle.height
					? rectangle
					: DrawingFactory.buildRectangle(labelCenter.x - labelSize.width / 2, labelCenter.y - labelSize.height / 2, labelSize.width, labelSize.height);

				textView._layout(render, dataLabelRect, context);
				return;
			}

			if (titlePlacemnet == Placement.Left)
			{
				if (position != TextPosition.Inside)
				{
					// Outside left, the label's right edge sits offset before the rectangle; with
					// left 100, offset 5 and width 40, x is 55.
					textView._layout(render, DrawingFactory.buildRectangle(rectangle.left - offset - labelSize.width, labelCenter.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
				}
				else
				{
					textView._layout(render, DrawingFactory.buildRectangle(rectangle.left + offset, labelCenter.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
				}
			}
			else if (titlePlacemnet == Placement.Right)
			{
				if (position != TextPosition.Inside)
				{
					// Outside right starts offset past the right edge, while inside ends offset
					// before it.
					textView._layout(render, DrawingFactory.buildRectangle(rectangle.right + offset, labelCenter.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
				}
				else
				{
					textView._layout(render, DrawingFactory.buildRectangle(rectangle.right - offset - labelSize.width, labelCenter.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
				}
			}
			else if (titlePlacemnet == Placement.Top)
			{
				if (position != TextPosition.Inside)
				{
					// Above the top edge, with the label's bottom offset above rectangle.top;
					// inside, it starts offset below the top.
					textView._layout(render, DrawingFactory.buildRectangle(labelCenter.x - labelSize.width / 2, rectangle.top - offset - labelSize.height, labelSize.width, labelSize.height), context);
				}
				else
				{
					textView._layout(render, DrawingFactory.buildRectangle(labelCenter.x - labelSize.width / 2, rectangle.top + offset, labelSize.width, labelSize.height), context);
				}
			}
			else if (titlePlacemnet == Placement.Bottom)
			{
				if (position != TextPosition.Inside)
				{
					textView._layout(render, DrawingFactory.buildRectangle(labelCenter.x - labelSize.width / 2, rectangle.bottom + offset, labelSize.width, labelSize.height), context);
				}
				else
				{
					textView._layout(render, DrawingFactory.buildRectangle(labelCenter.x - labelSize.width / 2, rectangle.bottom - offset - labelSize.height, labelSize.width, labelSize.height), context);
				}
			}
			else
			{
				// Any other placement goes above the top edge when outside, and below the bottom
				// edge when Inside.
				if (position != TextPosition.Inside)
				{
					textView._layout(render, DrawingFactory.buildRectangle(labelCenter.x - labelSize.width / 2, rectangle.top - offset - labelSize.height, labelSize.width, labelSize.height), context);
				}
				else
				{
					textView._layout(render, DrawingFactory.buildRectangle(labelCenter.x - labelSize.width / 2, rectangle.bottom + offset, labelSize.width, labelSize.height), context);
				}
			}
		}

		/// <summary>
		/// Shared instance; the policy keeps no fields.
		/// </summary>
		public static readonly _DefaultRankflowLabelViewLayoutPolicy _defaultLayoutPolicy = new _DefaultRankflowLabelViewLayoutPolicy();
	}
}
