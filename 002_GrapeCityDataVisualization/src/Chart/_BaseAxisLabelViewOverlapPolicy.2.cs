/*
 * Holds the collision tests shared by the axis label overlap policies and limits reset to axis
 * views. Each test starts from a label's rotated rectangle and returns true on the first hit; the
 * derived policies call them while traversing, so the label-versus-label test depends on flags set
 * earlier in the same pass.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Geometry;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseAxisLabelViewOverlapPolicy : _BaseLabelViewOverlapPolicy
    {
        /// <summary>
        /// Rejects anything that is not an axis view before delegating, matching the checks in each
        /// apply method.
        /// </summary>
        public override void _resetOverlap(IWithLabelViewTraversal traversal)
		{
			if (!(traversal is IAxisView))
				throw new AssertError(ErrorCode.Error_Unexpected);
			base._resetOverlap(traversal);
		}

		protected bool _isOverlapWithOtherAxisLabelViews(IAxisLabelView checkingLabelView, IAxisView axisView)
		{
			var rotatedRectangle = checkingLabelView._getRotatedRectangle();
			foreach (var axisLabelView in axisView._labelViews())
			{
				// Skips the label itself, hidden labels and labels whose flag is true or still
				// null, so only labels kept so far can block the checked one.
				if (axisLabelView != checkingLabelView &&
					axisLabelView._isVisible() &&
					!(axisLabelView._getOverlap() ?? true))
				{
					if (axisLabelView._getRotatedRectangle() != null)
					{
						if (_ShapeUtil._whetherIntersect(axisLabelView._getRotatedRectangle() as IRectangleShape, rotatedRectangle))
							return true;
					}
					else
						throw new AssertError(ErrorCode.Error_Unexpected, axisLabelView);
				}
			}

			return false;
		}

		protected bool _isOverlapWithPlotAreaBorder(IAxisLabelView checkingLabelView, IPlotAreaView plotAreaView)
		{
			var labelRectangle = checkingLabelView._getRotatedRectangle() as _RectangleShape;
			var plotArea = plotAreaView._getRectangle();
			var plotAreaLeft = plotArea.left;
			var plotAreaRight = plotArea.right;
			var plotAreaTop = plotArea.top;
			var plotAreaBottom = plotArea.bottom;

			var leftTop = labelRectangle.leftTop;
			var leftBottom = labelRectangle.leftBottom;
			var rightTop = labelRectangle.rightTop;
			var rightBottom = labelRectangle.rightBottom;

			// True if any corner lies inside the plot rectangle, or if one corner's x and another
			// corner's y both fall within its bounds; with bounds 0 to 100, leftTop (50, 150) and
			// rightBottom (150, 50) each fail alone, but the clause pairing leftTop.x with
			// rightBottom.y passes.
			return
				(plotAreaLeft <= leftTop.x && leftTop.x <= plotAreaRight && plotAreaTop <= leftTop.y && leftTop.y <= plotAreaBottom) ||
				(plotAreaLeft <= leftBottom.x && leftBottom.x <= plotAreaRight && plotAreaTop <= leftBottom.y && leftBottom.y <= plotAreaBottom) ||
				(plotAreaLeft <= rightTop.x && rightTop.x <= plotAreaRight && plotAreaTop <= rightTop.y && rightTop.y <= plotAreaBottom) ||
				(plotAreaLeft <= rightBottom.x && rightBottom.x <= plotAreaRight && plotAreaTop <= rightBottom.y && rightBottom.y <= plotAreaBottom) ||

				(plotAreaLeft <= leftTop.x && leftTop.x <= plotAreaRight && plotAreaTop <= rightBottom.y && rightBottom.y <= plotAreaBottom) ||
				(plotAreaLeft <= rightBottom.x && rightBottom.x <= plotAreaRight && plotAreaTop <= leftTop.y && leftTop.y <= plotAreaBottom) ||

				(plotAreaLeft <= leftBottom.x && leftBottom.x <= plotAreaRight && plotAreaTop <= rightTop.y && rightTop.y <= plotAreaBottom) ||
				(plotAreaLeft <= rightTop.x && rightTop.x <= plotAreaRight && plotAreaTop <= leftBottom.y && leftBottom.y <= plotAreaBottom) ||

				(plotAreaLeft <= leftBottom.x && leftBottom.x <= plotAreaRight && plotAreaTop <= leftTop.y && leftTop.y <= plotAreaBottom) ||
				(plotAreaLeft <= rightBottom.x && rightBottom.x <= plotAreaRight && plotAreaTop <= leftBottom.y && leftBottom.y <= plotAreaBottom) ||

				(plotAreaLeft <= leftTop.x && leftTop.x <= plotAreaRight && plotAreaTop <= leftBottom.y && leftBottom.y <= plotAreaBottom) ||
				(plotAreaLeft <= rightTop.x && rightTop.x <= plotAreaRight && plotAreaTop <= rightBottom.y && rightBottom.y <= plotAreaBottom);
		}

		/// <summary>
		/// Tests the label against each legend's content view; legends without content are skipped,
		/// and with no legends the result is false.
		/// </summary>
		protected bool _isOverlapWithLegendViewBorder(IAxisLabelView checkingLabelView, IPlotAreaView plotAreaView)
		{
			var labelRectangle = checkingLabelView._getRotatedRectangle() as _RectangleShape;

			foreach (var legendView in plotAreaView._getLegendViews())
			{
				var legendContentView = legendView._contentView();

				if (legendContentView != null && legendContentView._intersectWith(labelRectangle) == true)
					return true;
			}

			return false;
		}
	}
}
