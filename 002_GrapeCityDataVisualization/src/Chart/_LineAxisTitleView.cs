/*
 * Pads and positions the title of a line axis. When no padding is given, _initTextPadding puts the
 * default title padding above and below. Otherwise horizontal axes use the given padding as it is,
 * and vertical axes rotate its sides, in opposite directions for Far and for the other positions.
 * _layout hides the title when the rectangle is empty, the axis has no position, or no cached
 * metrics exist. It then centers the title along the axis and places it against one edge, swapping
 * width and height for vertical axes.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineAxisTitleView : _BaseAxisTitleView
	{
		public _LineAxisTitleView(IAxisView axisView) : base(axisView)
		{
		}

		protected override void _initTextPadding()
		{
			var titlePadding = _titlePadding();
			if(titlePadding == null)
			{
				_setTextPadding(new _PaddingOption
				{
					left = new _ValueOption{type = ValueOptionType.Number, value = 0},
					right = new _ValueOption{type = ValueOptionType.Number, value = 0},
					top = new _ValueOption{type = ValueOptionType.Number, value = _axisView()._getDefinition()._getDefaultTitlePadding() },
					bottom = new _ValueOption{type = ValueOptionType.Number, value = _axisView()._getDefinition()._getDefaultTitlePadding() },
				});
			}
			else
			{
				var isX = _axisView()._getDefinition()._orientation == Orientation.Horizontal;
				var isTop = _axisView().position == AxisPosition.Far;
				if (isX)
				{
					_setTextPadding(titlePadding);
				}
				else if (isTop)
				{
					// For a vertical Far axis the padding sides rotate: bottom goes to left, top
					// to right, left to top, and right to bottom.
					_setTextPadding(new _PaddingOption
					{
						left = titlePadding.bottom,
						right = titlePadding.top,
						top = titlePadding.left,
						bottom = titlePadding.right,
					});
				}
				else
				{
					// For other vertical axes the rotation goes the other way: top goes to left,
					// bottom to right, right to top, and left to bottom.
					_setTextPadding(new _PaddingOption
					{
						left = titlePadding.top,
						right = titlePadding.bottom,
						top = titlePadding.right,
						bottom = titlePadding.left,
					});
				}
			}
		}

		public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
		{
			if (rectangle.height <= 0 || rectangle.width <= 0)
			{
				_visible = false;
				return;
			}
			if (_axisView().position == AxisPosition.None)
			{
				_visible = false;
				return;
			}
			if (_cachedMetricsResultWithSuggestedSize == null)
			{
				_visible = false;
				return;
			}

			var isX = _axisView()._getDefinition()._orientation == Orientation.Horizontal;
			var isTop = _axisView().position == AxisPosition.Far;
			var textSize = _textView()._getMeasureInfo()._size;
			var size = _cachedMetricsResultWithSuggestedSize._size;
			ISize titleSize;
			double left;
			double top;
			if (isX)
			{
				// The title's height is the larger of the text height and the measured height.
				titleSize = DrawingFactory.buildSize(size.width, Math.Max(textSize.height, size.height));

				left = rectangle.left + (rectangle.width - titleSize.width) / 2;

				if (isTop)
				{
					top = rectangle.top;
					// If the rectangle is taller than the title, the title moves to the bottom
					// edge; for example, top 0, height 50 and title 20 give top 30.
					if (rectangle.height > titleSize.height)
					{
						top = rectangle.bottom - titleSize.height;
					}
				}
				else
				{
					top = rectangle.top;
					// If the rectangle is shorter than the title, the title is aligned to the
					// bottom and spills upward; for example, top 0, height 10 and title 20 give
					// top -10.
					if (rectangle.height < titleSize.height)
					{
						top = rectangle.bottom - titleSize.height;
					}
				}

				base._layout(render, DrawingFactory.buildRectangle(left, top, titleSize.width, titleSize.height), context);
				return;
			}

			// Width and height swap here: the width comes from the measured height, and the height
			// is the larger of the text height and the measured width.
			titleSize = DrawingFactory.buildSize(size.height, Math.Max(textSize.height, size.width));

			top = rectangle.top + rectangle.height / 2;

			if (isTop)
			{
				left = rectangle.left + titleSize.height / 2;
				top = rectangle.top + rectangle.height / 2;
				// Here left is the title's center point, half a title height in from the left
				// edge, and it moves to the right edge only when the rectangle is narrower than
				// the title.
				if (rectangle.width < titleSize.height)
				{
					left = rectangle.right - titleSize.height / 2;
				}
			}
			else
			{
				left = rectangle.left + titleSize.height / 2;
				top = rectangle.top + rectangle.height / 2;
				// On this side the title moves to the right edge when the rectangle is wider than
				// the title.
				if (rectangle.width > titleSize.height)
				{
					left = rectangle.right - titleSize.height / 2;
				}
			}

			var point = DrawingFactory.buildPoint(left, top);

			// The box is centered on the point, and that same point becomes the text location.
			base._layout(render, DrawingFactory.buildRectangle(left - titleSize.width / 2, top - titleSize.height / 2, titleSize.width, titleSize.height), context);
			_setTextLocation(point);
		}
	}
}
