/*
 * Declares a mutable x/y coordinate with centering, clone and string forms, and a separate
 * contract that gives a coordinate as expression text.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface ICoordinateValue : IQueryInterface
	{
		double x { get; set; }
		double y { get; set; }

		bool _center();
		string _toString();
		ICoordinateValue _clone();
	}

	public interface ICoordinateValueExpression
	{
		string _expression { get; }
	}
}
