/*
 * Holds the numeric position of a point path index step, fixed at construction; the path builder
 * creates it from an "@n" token.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DataPointPointPathIndexExpression : IDataPointPointPathIndexExpression
	{
		public _DataPointPointPathIndexExpression(double index)
		{
			_index = index;
		}

		private double _indexm__ = default;
		public double _index
		{
			get
			{
				return _indexm__;
			}

			private set
			{
				_indexm__ = value;
			}
		}
	}
}
