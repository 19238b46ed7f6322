/*
 * Mutable holder of a nullable min and max pair. Either end may be null, and the constructor
 * stores both exactly as given.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _DataDomain : IDataDomain
	{
		private double? _minValue;
		private double? _maxValue;

		public double? _min
		{
			get { return _minValue; }
			set { _minValue = value; }
		}

		public double? _max
		{
			get { return _maxValue; }
			set { _maxValue = value; }
		}

		public _DataDomain(double? min, double? max)
		{
			this._min = min;
			this._max = max;
		}
	}
}
