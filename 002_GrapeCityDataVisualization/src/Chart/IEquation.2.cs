/*
 * Declares an equation function whose setCoefficients takes a coefficient list and returns a bool.
 * It also builds x and y matrices from lists of nullable values.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IEquation : IFunction
	{
		bool setCoefficients(List<double> coef);

		List<List<double>> matrixX(List<double?> xs);
		List<List<double>> matrixY(List<double?> ys);
	}
}
