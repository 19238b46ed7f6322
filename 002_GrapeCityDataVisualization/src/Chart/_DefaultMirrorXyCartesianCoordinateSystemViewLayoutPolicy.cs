/*
 * Lays out a mirror XY cartesian view, where each mirrored horizontal axis takes 55% of the plot
 * width. A forward-direction mirror axis sits against the right edge; any other mirror axis sits
 * against the left edge. _convertCoordinateSystemView decides which views this policy handles. The
 * range and layout overrides give non-mirror horizontal axes to the base class. A vertical axis is
 * handled here only when it is paired with a mirror axis, and it is placed at the 55% split.
 * Context fields used by _layout are set just before each call and cleared to null right after.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DefaultMirrorXyCartesianCoordinateSystemViewLayoutPolicy : _DefaultXyCartesianCoordinateSystemViewLayoutPolicy
	{
		/// <summary>
		/// Each check either passes or returns null. A view is returned only if it is XY cartesian,
		/// reports the MirrorXy layout type, uses the mirror definition type and has at least one
		/// mirror horizontal axis.
		/// </summary>
		protected override IXyCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
		{
			if (!(view is ICartesianCoordinateSystemView))
				return null;
			
			if (!(view is IXyCartesianCoordinateSystemView))
				return null;

			var xyView = view as IXyCartesianCoordinateSystemView;
			if (xyView._getLayoutType() != _MirrorXyCartesianCoordinateSystemConstants._layoutType)
				return null;

			if (xyView._getCoordinateSystemDefinition()._getType() != _MirrorXyCartesianCoordinateSystemDefinition._type)
				return null;

			var horiasList = xyView._getHorizontalAxisViews();
			if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.some(horiasList, a => a._isMirror()))
				return xyView;
			return null;
		}

		/// <summary>
		/// Both branches compute the same pixel range. scaleDirty only chooses between _setRange
		/// and _internalSetRange. With plot left 100 and width 400, a forward axis gets [320, 500]
		/// and any other mirror axis gets [100, 280].
		/// </summary>
		protected override void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotRect, bool scaleDirty)
		{
			if (horizontalAxisView._isMirror()) {
				if ((horizontalAxisView._getIsForwardDirection() ?? false)) {
					if (scaleDirty)
						horizontalAxisView._scaleModel._setRange(new List<double>()
							{plotRect.left + plotRect.width * 0.55, plotRect.right});
					else
						horizontalAxisView._scaleModel._internalSetRange(new List<double>()
							{plotRect.left + plotRect.width * 0.55, plotRect.right});
				} else {
					if (scaleDirty)
						horizontalAxisView._scaleModel._setRange(new List<double>()
							{plotRect.left, plotRect.right - plotRect.width * 0.55});
					else
						horizontalAxisView._scaleModel._internalSetRange(new List<double>()
							{plotRect.left, plotRect.right - plotRect.width * 0.55});
				}
				return;
			}
			base._setHorizontalAxisRange(horizontalAxisView, plotRect, scaleDirty);
		}

		protected override IRectangle _layoutHorizontalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, IRectangle rangeRect, IRectangle plotRect, IRectangle realPlotRect, ILineAxisView otherAxisView)
		{
			if (!axisView._isMirror())
				return base._layoutHorizontalAxisView(axisView, render, rectangle, context, rangeRect, plotRect, realPlotRect, otherAxisView);

			// These values carry over between passes of the loop below. labelHeight stays 0 unless
			// the axis has an other side.
			double height = 0;
			double trueHeight = 0;
			double labelHeight = 0;

			var isForwardDirection = axisView._getIsForwardDirection();
			var layoutCount = axisView._getLayoutCount();

			var drawRect = realPlotRect;

			var viewPosition = axisView.getViewPosition();
			var labelPosition = axisView.getLabelPosition();

			var axisViewOrigin = axisView._getAcutalOrigin();
			// The axis origin is mapped through the other axis's scale to a pixel position. It is
			// null when either the other axis or the origin is missing.
			var otherAxisViewOrigin = otherAxisView == null || axisViewOrigin == null ? null : otherAxisView._scaleModel._value(axisViewOrigin);

			var left = plotRect.left;
			if (isForwardDirection ?? false)
				left = plotRect.left + plotRect.width * 0.55;


			// Each pass measures and lays out again. The loop stops after the last allowed pass or
			// as soon as labels no longer overlap.
			for (var i = 0; i < layoutCount; i ++) {
				height = axisView._getSuggestHeight(rectangle.height);

				// Measuring is done against the 55% slice, not the full plot width.
				var measureResult = axisView._measure(render, DrawingFactory.buildSize(plotRect.width * 0.55, height));
				if (axisView._hasOtherSide())
				{
					// The measured height is capped at the suggested height, so a measure of 40
					// against a suggestion of 30 gives 30.
					trueHeight = measureResult._linesSize.height > height ? height : measureResult._linesSize.height;
					labelHeight = measureResult._lablesSize.height;
				}
				else
				{
					trueHeight = measureResult._size.height > height ? height : measureResult._size.height;
				}



				// A forced height replaces the measured height, even when it is larger.
				var forceHeight = axisView._getForceHeight(rectangle.height);
				if (forceHeight != null)
					trueHeight = (double)forceHeight;


				var top = drawRect.top;
				// Without an origin, Bottom places the axis just below the draw rect and Top ends
				// it at the draw rect's top. Any other position collapses the height to 1 and
				// keeps top.
				if (axisViewOrigin == null)
				{
					if (viewPosition == Position.Bottom)
					{
						top = drawRect.bottom;
					}
					else if (viewPosition == Position.Top)
					{
						top = drawRect.top - trueHeight;
					}
					else
						trueHeight = 1;
				}
				else
				{
					// When there is an origin but no other axis, top stays at drawRect.top and the
					// height stays as measured.
					if (otherAxisView != null)
					{
						if (viewPosition == Position.Bottom)
						{
							top = otherAxisViewOrigin == null ? drawRect.bottom : (double)otherAxisViewOrigin;
						}
						else if (viewPosition == Position.Top)
						{
							top = otherAxisViewOrigin == null ? drawRect.top - trueHeight : (double)otherAxisViewOrigin - trueHeight;
						}
						else
							trueHeight = 1;
					}
				}

				var drawRectLayout = DrawingFactory.buildRectangle(left, top, plotRect.width * 0.55, trueHeight);

				context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(left, plotRect.top, plotRect.width * 0.55, realPlotRect.height);
				if (axisView._hasOtherSide())
				{
					var otherTop = drawRect.top;
					if (labelPosition == Position.Top)
					{
						otherTop = drawRect.top - labelHeight;
					}
					else if (labelPosition == Position.Bottom)
					{
						otherTop = drawRect.bottom;
					}

					// The label strip uses the same 55% slice and starts above or below the draw
					// rect, following the label position.
					context._otherSideRect = DrawingFactory.buildRectangle(left, otherTop, plotRect.width * 0.55, labelHeight);


					axisView._layout(render, drawRectLayout, context);

					context._otherSideRect = null;
				}
				else
				{
					axisView._layout(render, drawRectLayout, context);

				}
				// Clearing this after each pass keeps later layouts from seeing this axis's
				// content rect.
				context._lineCartesianCoordinateSystemContent = null;

				if (i == layoutCount - 1)
					break;

				if (axisView._isLabelViewsOverlapped() == false)
					break;

				// Forward-direction axes get the negated angle, so their rotated labels lean the
				// opposite way from the other side's.
				if (axisView._getIsForwardDirection() ?? false)
				{
					axisView._autoAngle = -axisView._autoChangeAngle();
				}
				else
				{
					axisView._autoAngle = axisView._autoChangeAngle();
				}
			}

			// rangeRect is returned unchanged for mirror horizontal axes.
			return rangeRect;
		}

		protected override IRectangle _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, IRectangle rangeRect, IRectangle plotRect, IRectangle realPlotRect, ILineAxisView otherAxisView)
		{
			// This method lays out the vertical axis only when it is paired with a mirror
			// horizontal axis.
			if ((otherAxisView == null) || !otherAxisView._isMirror())
				return base._layoutVerticalAxisView(axisView, render, rectangle, context, rangeRect, plotRect, realPlotRect, otherAxisView);

			var width = axisView._getSuggestWidth(rectangle.width);
			var measureResult = axisView._measure(render, DrawingFactory.buildSize(width, plotRect.height));

			double trueWidth;
			double labelWidth;
			if (axisView._hasOtherSide())
			{
				// The measured extent is capped at the suggested width. A forced width then
				// overrides it.
				trueWidth = (double)(measureResult._linesSize.height > width ? width : measureResult._linesSize.height);
				labelWidth = (double)(measureResult._lablesSize.height);
			}
			else
			{
				trueWidth = (double)(measureResult._size.height > width ? width : measureResult._size.height);
				labelWidth = 0;
			}


			var forceWidth = axisView._getForceWidth(rectangle.width);
			if (forceWidth != null)
				trueWidth = (double)forceWidth;

			var viewPosition = axisView.getViewPosition();
			var labelPosition = axisView.getLabelPosition();

			// The axis sits on the 55% split of the real plot width: with left 100 and width 400
			// that is 320. A Left position shifts it left by trueWidth.
			var left = plotRect.left + realPlotRect.width * 0.55;
			if (viewPosition == Position.Left)
			{
				left -= trueWidth;
			}
			else if (viewPosition == Position.Right)
			{

			}
			else
				trueWidth = 1;

			var drawRectLayout = DrawingFactory.buildRectangle(left, plotRect.top, plotRect.height, trueWidth);

			context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotRect.left, plotRect.top, realPlotRect.width, plotRect.height);
			if (axisView._hasOtherSide())
			{
				var top = rangeRect.left;
				if (labelPosition == Position.Right)
				{
					top = rangeRect.right;
				}
				else if (labelPosition == Position.Left)
				{
					top = rangeRect.left - labelWidth;
				}

				context._otherSideRect = DrawingFactory.buildRectangle(top, plotRect.top, plotRect.height, labelWidth);
				axisView._layout(render, drawRectLayout, context);

				context._otherSideRect = null;
			}
			else
			{
				axisView._layout(render, drawRectLayout, context);
			}

			context._lineCartesianCoordinateSystemContent = null;
			// The range grows by labelWidth on the label side. With left 50, width 300 and
			// labelWidth 20 on the Left, this gives left 30 and width 320.
			var rangeLeft = rangeRect.left;
			var rangeRight = rangeRect.right;
			if (axisView._hasOtherSide())
			{
				if (labelPosition == Position.Left)
				{
					rangeLeft = rangeLeft - labelWidth;
				}
				else if (labelPosition == Position.Right)
				{
					rangeRight = rangeRight + labelWidth;
				}
			}
			rangeRect.left = rangeLeft;
			rangeRect.width = rangeRight - rangeLeft;

			return rangeRect;
		}

	}
}
