/*
 * Holds a point as a radius and an angle in radians, with copying and exact-equality comparison.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _PolarCoordinateValue : IPolarCoordinateValue
	{
		private double radius;
		private double radian;
		public _PolarCoordinateValue(double radius, double radian)
		{
			// The constructor assigns through the properties, so any logic later added to the
			// setters also runs at construction.
			this._radius = radius;
			this._radian = radian;
		}
		public double _radius
		{
			get
			{
				return this.radius;
			}
			set
			{
				this.radius = value;
			}
		}
		public double _radian
		{
			get
			{
				return this.radian;
			}
			set
			{
				this.radian = value;
			}
		}
		/// <summary>
		/// The copy shares no state with this value, so changing one does not change the other.
		/// </summary>
		public GrapeCity.DataVisualization.Chart.IPolarCoordinateValue clone()
		{
			return new GrapeCity.DataVisualization.Chart._PolarCoordinateValue(this._radius, this._radian);
		}
		/// <summary>
		/// Equal only when both radius and radian match exactly. Angles that differ by a full turn,
		/// such as 0 and 2π, count as different.
		/// </summary>
		public bool equalsWith(GrapeCity.DataVisualization.Chart.IPolarCoordinateValue other)
		{
			if (this._radius == other._radius)
			{
				return this._radian == other._radian;
			}
			return false;
		}
	}
}
