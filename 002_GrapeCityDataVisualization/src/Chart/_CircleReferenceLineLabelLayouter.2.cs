/*
 * Places the text label of a circular reference line around the plot centre (cx, cy) taken from
 * the owning Cartesian plot view. The label's measured size becomes a rectangle positioned above
 * the circle, just inside its top, or beside its left or right edge. On the sides the text is
 * turned a quarter turn. The label option is captured once in the constructor, while stroke width
 * and radius are read from the line on every layout call.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CircleReferencelineLabelLayouter : IReferenceLineLabelLayout
	{
		private IOverlayLabelOption _option;
		private ICircleReferenceLineCartesianOverlayItemView _refLine;

		public _CircleReferencelineLabelLayouter(ICircleReferenceLineCartesianOverlayItemView referenceLine)
		{
			this._option = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;
			this._refLine = referenceLine;
		}

		public void layout(IRender render, IRenderContext context)
		{
			var _ReferenceLine = this._refLine;
			var _ReferenceLineLabel = _ReferenceLine._labelView();
			_layoutLabel(render, _ReferenceLineLabel, this._option.position, (double)_ReferenceLine.getStrokeWidth(), _ReferenceLine._getRadius(), context);
		}

		private void _layoutLabel(IRender render, _ReferenceLineLabelView refLineLabel, OverlayLabelPosition position, double lineWidth, double radius, IRenderContext context)
		{
			var bounds_label = refLineLabel._measure(render)._size;
			var bounds = DrawingFactory.buildRectangle(0, 0, bounds_label.width, bounds_label.height);
			var plotView = _refLine._getCartesianGroupView()._getCartesianPlotView();
			var cx = plotView._cx();
			var cy = plotView._cy();
			// ByLine, ByArea and OutEnd have no circle-specific placement and fall back to
			// TopCenter.
			if (position == OverlayLabelPosition.ByLine || position == OverlayLabelPosition.ByArea || position == OverlayLabelPosition.OutEnd)
			{
				position = OverlayLabelPosition.TopCenter;
			}
			double angle = 0;
			switch (position)
			{
				case OverlayLabelPosition.TopCenter:
					bounds.left = cx - bounds.width / 2;
					// The label's bottom edge sits half a stroke above the circle's top point;
					// with cy 100, radius 40, height 10 and line width 2, top = 100 - 40 - 10 - 1
					// = 49.
					bounds.top = cy - radius - bounds.height - lineWidth / 2;
					break;
				case OverlayLabelPosition.BottomCenter:
					bounds.left = cx - bounds.width / 2;
					// The label goes just inside the circle, one full stroke below its top point.
					bounds.top = cy - radius + lineWidth;
					break;
				case OverlayLabelPosition.TopLeft:
					// The box is laid out unrotated, so (width - height) / 2 re-centres it so that
					// the rotated text, height-wide horizontally, ends half a stroke outside the
					// left edge. The centre x works out to cx - radius - lineWidth / 2 - height /
					// 2; for example, width 30 and height 10 give a shift of 10.
					bounds.left = cx - radius - lineWidth / 2 - bounds.width + (bounds.width - bounds.height) / 2;
					bounds.top = cy - bounds.height / 2;
					// Left-side labels use 3π/2 and right-side labels use π/2.
					angle = Math.PI * 3 / 2;
					break;
				case OverlayLabelPosition.BottomLeft:
					bounds.left = cx - radius + lineWidth - (bounds.width - bounds.height) / 2;
					bounds.top = cy - bounds.height / 2;
					angle = Math.PI * 3 / 2;
					break;
				case OverlayLabelPosition.TopRight:
					bounds.left = cx + radius + lineWidth / 2 - (bounds.width - bounds.height) / 2;
					bounds.top = cy - bounds.height / 2;
					angle = Math.PI / 2;
					break;
				case OverlayLabelPosition.BottomRight:
					// Mirrors BottomLeft: the rotated text sits one stroke inside the circle's
					// right edge.
					bounds.left = cx + radius - bounds.width - lineWidth + (bounds.width - bounds.height) / 2;
					bounds.top = cy - bounds.height / 2;
					angle = Math.PI / 2;
					break;
			}
			// The final rectangle's centre becomes the text location before _layout receives the
			// same bounds.
			refLineLabel._setTextLocation(bounds.center);
			refLineLabel._setTextAngle(angle);
			refLineLabel._layout(render, bounds, context);
		}
	}
}
