/*
 * Declares the Cartesian branch of category value views, whose region is a rectangle; this part
 * adds nothing and passes every constructor argument to _CategoryValueView.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	/**
	 * @internal
	 */
	public partial class _CartesianCategoryValueView : _CategoryValueView
	{
		public _CartesianCategoryValueView(DataValueType dimension, IAxisView? axisView, List<IPointView> pointViews, _RectangleShape region, double scaleValue)
			: base(dimension, axisView, pointViews, region, scaleValue)
		{
		}
	}
}
