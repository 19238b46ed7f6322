/*
 * Declares a polyline drawn as cubic Bézier curves, with origin x and y lists and a list of
 * control point lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface ICubicBezierCurve : IPolyline
	{
		List<double> _originXs { get; }
		List<double> _originYs { get; }

		List<List<double>> _controlPoints { get; }
	}
}
