/*
 * Declares an ellipse overlay item with a width, a height and a nullable angle that can be left
 * unset.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IEllipseOverlayItemModel : IOverlayItemModel
	{
		double width { get; }
		double height { get; }
		Nullable<double> angle { get; }
	}
}
