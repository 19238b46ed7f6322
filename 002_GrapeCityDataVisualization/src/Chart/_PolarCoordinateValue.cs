/*
 * Holds a radius and angle pair as a mutable value, with helpers to copy it and compare two
 * values.
 */
using GrapeCity.DataVisualization.Chart.CoordinateSystems;

namespace GrapeCity.DataVisualization.Chart {
	public class _PolarCoordinateValue : IPolarCoordinateValue {
		public _PolarCoordinateValue(double radius, double radian){
			this._radius = radius;
			this._radian = radian;
		}

		public double _radius { get; set; }
		public double _radian { get; set; }
		public IPolarCoordinateValue clone()
		{
			return new _PolarCoordinateValue(this._radius, this._radian);
		}

		public bool equalsWith(IPolarCoordinateValue other)
		{
			// Uses exact double comparison, so angles a full turn apart, such as 0 and 2π, are not
			// equal.
			return this._radius == other._radius && this._radian == other._radian;
		}
	}
}
