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

		/// <summary>
		/// Same slice rules as _SliceFilter: a missing start is 0, a missing or zero end is the
		/// length (exclusive), a missing or zero step is 1, and negative bounds count from the end.
		/// </summary>
		public bool _isMatched(IPointView pointView, int index, int length)
		{
			double start = !_start.HasValue || double.IsNaN(_start.Value) ? 0 : _start.Value;
			double end = !_end.HasValue || _end == 0 || double.IsNaN(_end.Value) ? length : _end.Value;
			double step = !_step.HasValue || _step == 0 || double.IsNaN(_step.Value) ? 1 : _step.Value;

			start = start < 0 ? System.Math.Max(0, start + length) : System.Math.Min(length, start);
			end = end < 0 ? System.Math.Max(0, end + length) : System.Math.Min(length, end);

			for (double i = start; i < end && i >= 0; i += step)
			{
				if (i == index)
				{
					return true;
				}
			}
			return false;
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
