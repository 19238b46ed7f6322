using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DataPointPointPathSliceExpression : IDataPointPointPathSliceExpression
	{
		public _DataPointPointPathSliceExpression(double? start, double? end, double? step)
		{
			_start = start;
			_end = end;
			_step = step;
		}

		private double? _startm__ = default;
		public double? _start
		{
			get
			{
				return _startm__;
			}

			private set
			{
				_startm__ = value;
			}
		}
		private double? _endm__ = default;
		public double? _end
		{
			get
			{
				return _endm__;
			}

			private set
			{
				_endm__ = value;
			}
		}
		private double? _stepm__ = default;
		public double? _step
		{
			get
			{
				return _stepm__;
			}

			private set
			{
				_stepm__ = value;
			}
		}
	}
}
