/*
 * Radial category view whose hit test adds the horizontal and vertical scroll offsets to the point
 * before checking it against the donut region, so a screen point maps back to unscrolled
 * coordinates.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;

	/**
	 * @internal
	 */
	public partial class _RadialCategoryValueView : _CategoryValueView
	{
		public _RadialCategoryValueView(DataValueType dimension, IAxisView? axisView, List<IPointView> pointModels, _DonutShape region, double scaleValue)
			: base(dimension, axisView, pointModels, region, scaleValue)
		{
		}
		public override bool _contains(double x, double y)
		{
			var scrollX = this._getScrollX();
			if (scrollX != 0)
			{
				x += scrollX;
			}
			var scrollY = this._getScrollY();
			if (scrollY != 0)
			{
				y += scrollY;
			}
			return base._contains(x, y);
		}
	}
}
