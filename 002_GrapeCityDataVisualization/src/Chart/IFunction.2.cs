/*
 * Declares a function with a type name, a mapping from nullable x to nullable y, and its
 * expression.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IFunction
	{
		string type();

		double? y(double? x);

		Expression expression();
	}
}
