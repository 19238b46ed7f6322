/*
 * Matches the data point whose position equals a stored index, where a negative index counts back
 * from the end.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System;
	using GrapeCity.DataVisualization.TypeScript;

	public class _DataPointPointPathIndexExpression : IDataPointPointPathIndexExpression
	{
		public _DataPointPointPathIndexExpression(double index)
		{
			_index = index;
		}

		public double _index { get; private set; }

		public bool _isMatched(IPointView pointView, int index, int length)
		{
			// Negative values are clamped up to 0 and large ones down to length-1, so with length
			// 5 an index of -1 or 10 both pick 4; with length 0 nothing matches.
			var rIndex = _index < 0 ? (int)System.Math.Max(0, _index + length) : (int)System.Math.Min(length - 1, _index);

            if ((rIndex < 0) || (rIndex >= length))
            {
                return false;
            }

            return rIndex == index;
		}
	}
}
