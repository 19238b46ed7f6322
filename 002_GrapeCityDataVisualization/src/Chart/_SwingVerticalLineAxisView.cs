/*
 * Vertical line axis view whose measure and layout use the label width as the axis thickness.
 * _measure refreshes the scale and measures labels unless the label position is Near. It then
 * shrinks the suggested width by the label width plus padding and records that width in
 * _axisLabelHeightList. _layoutContent needs the context to already hold the plot rectangle; it
 * clamps that rectangle, refreshes the scale and calls _layoutLabelViews. That method first
 * measures every label, then places each one at its tick's scale position, and content rendering
 * hands off to _renderLabelViews alone.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SwingVerticalLineAxisView : _VerticalLineAxisView<ICartesianCoordinateSystemView>
	{
		public _SwingVerticalLineAxisView(ICartesianCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
		{

		}
		public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
		{
			// Width starts as the suggested height; the height is set below to either the
			// empty-axis height or the label width.
			var contentsMeasureInfo = DrawingFactory.buildSize(suggestedSize.height, 0);

			this._scaleModel._scale._refresh();

			// splice(0) empties the list, so each measure pass records exactly one entry.
			this._axisLabelHeightList.splice(0);

			render.beginTransform();
			_OptionUtility._applyStyleOption(render, this._style());
			_OptionUtility._applyTextStyleOption(render, this._textStyle());

			var labelWidth = 0.0;
			var labelsMeasureInfo = default(ISize);

			if (this._labels() != AxisPosition.Near)
			{
				var labelPadding = this._labelPadding();
				var paddingLeft = labelPadding != null && labelPadding.left != null ? labelPadding.left.value : 0;
				var paddingRight = labelPadding != null && labelPadding.right != null ? labelPadding.right.value : 0;
				// With no padding option, the default padding counts on both sides; with one, a
				// missing side counts as 0. For example, default padding 4 gives 8, while an
				// option with only left = 5 gives 5.
				var labelPaddingWidth = labelPadding == null ? this._definition._getDefaultLabelPadding() * 2 : paddingLeft + paddingRight;

				labelsMeasureInfo = this._measureLabels(render, suggestedSize);
				labelWidth += labelsMeasureInfo.width;

				// Padding is added only when labels take space, so an axis with no label text
				// reserves zero width.
				if (labelWidth > 0)
				{
					labelWidth += labelPaddingWidth;
				}
			}

			// This changes the caller's size object, so later elements see the reduced width.
			suggestedSize.width -= labelWidth;

			this._axisLabelHeightList.push(labelWidth);

			render.restoreTransform();

			if(this._isEmpty())
			{
				contentsMeasureInfo.height = this._emptyAxisHeight;
			}
			else
			{
				contentsMeasureInfo.height = labelWidth;
			}

			// Near position reports a zero title size; otherwise the contents size is reused.
			var titleSize = this._position() == AxisPosition.Near ?
				DrawingFactory.buildSize(0, 0) :
				contentsMeasureInfo;

			return new _AxisViewMetricsResult(titleSize, DrawingFactory.buildSize(contentsMeasureInfo.width, 0), DrawingFactory.buildSize(contentsMeasureInfo.width, labelWidth), labelsMeasureInfo, null);
		}
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			var plotRectangle = context._lineCartesianCoordinateSystemContent;

			// The stored rectangle has the given width and height exchanged.
			this._updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.height, rectangle.width));

			// Without a plot rectangle in the context, only the rectangle is updated and no labels
			// are laid out.
			if (plotRectangle == null)
			{
				return;
			}

			// Negative sizes are clamped to 0 on the context's own rectangle object.
			if (plotRectangle.width < 0)
			{
				plotRectangle.width = 0;
			}

			if (plotRectangle.height < 0)
			{
				plotRectangle.height = 0;
			}

			this._scaleModel._scale._refresh();

			this._plotRectangle = plotRectangle;

			this._layoutLabelViews(render, DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.height, rectangle.width), context);

			if (this._overlappingLabels() != OverlappingLabels.Hide)
			{
				this._overlapAxis(context);
			}

			this._setMargin();
		}

		protected override void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			render.beginTransform();
			_OptionUtility._applyTextStyleOption(render, this._textStyle());
			_OptionUtility._applyTextStyleOption(render, this._labelStyle());
			var majorTickLabelViews = this._majorTickLabelViews();
			// Cast once and reused as every label's rotation.
			var correctAngle = (double)this._getCorrectAngle();
			var maxWidth = 0.0;

			// First pass: measures each label within its overflow limits before any is positioned;
			// nothing is measured when labels are at Near.
			majorTickLabelViews.forEach(i =>
			{
				if(this._labels() == AxisPosition.Near)
				{
					return;
				}

				var measureInfo = this._labelsOverflowSize(render, rectangle.size, i, majorTickLabelViews.Count, (double)this._getCorrectAngle());
				i._measure(render, measureInfo);
				maxWidth = GrapeCity.DataVisualization.TypeScript.Math.max(i._textView()._getMeasureInfo()._size.width, maxWidth);
			});

			majorTickLabelViews.forEach(i =>
			{
				var textSize = this._labels() == AxisPosition.Near ? DrawingFactory.buildSize(0, 0) : i._textView()._getMeasureInfo()._size;

				// Ticks whose scale value is null or NaN are hidden and skipped, so only mappable
				// ticks get a location.
				var tick = this._scaleModel._scale.value(i.tick);
				if(tick == null ||(GrapeCity.DataVisualization.TypeScript.Functions.isNaN(tick)))
				{
					i._visible = false;
					return;
				}

				var defaultLabelPaddingLeft = this._definition._getDefaultLabelPadding();
				var defaultLabelPaddingRight = this._definition._getDefaultLabelPadding();
				var labelPadding = this._labelPadding();
				// Same padding rule as in _measure: the default on both sides, or the option's
				// values with a missing side as 0.
				if(labelPadding != null)
				{
					defaultLabelPaddingLeft = labelPadding.left != null? labelPadding.left.value : 0;
					defaultLabelPaddingRight = labelPadding.right != null? labelPadding.right.value : 0;
				}
				var labelRect = DrawingFactory.buildRectangle(rectangle.left + defaultLabelPaddingLeft, rectangle.top,  rectangle.width - defaultLabelPaddingLeft - defaultLabelPaddingRight, rectangle.height);

				var angle = _Utility._degreeToRadian(correctAngle);

				// Labels are centred horizontally in the padded strip at the tick's pixel
				// position; for example, a strip starting at x 10 with width 40 and tick 120 gives
				// (30, 120).
				var textLocation = DrawingFactory.buildPoint(labelRect.center.x, tick.Value);

				i._setTextLocation(textLocation);

				i._setRotatedRectangle(new _RectangleShape(textLocation.x, textLocation.y, textSize.width, textSize.height, angle));

				i._setTextAngle(correctAngle);

				// The layout box is centred on the text location; for example, a 20×10 label at
				// (30, 120) gets left 20 and top 115.
				i._layout(render, DrawingFactory.buildRectangle(
					textLocation.x - textSize.width/2, 
					textLocation.y - textSize.height/2, 
					textSize.width, textSize.height), context);
				
			});

			render.restoreTransform();
		}

		protected override void _renderContentGroup(IRender groupRender, IRenderContext context)
		{
			this._renderLabelViews(groupRender, context);
		}
	}
}
