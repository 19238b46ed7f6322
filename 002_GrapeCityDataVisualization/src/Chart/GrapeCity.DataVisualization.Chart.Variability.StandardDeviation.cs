/*
 * Computes a sample standard deviation of the valid samples, times a non-negative scale, and
 * returns one variability per input sample, with illegal ones for null or NaN entries.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
	public class StandardDeviation :
		IVariabilityCalculator
	{
		private double _scale;

		public StandardDeviation()
		{
			_scale = 1.0;
		}

		public bool _replaceJoin()
		{
			return true;
		}

		public double? scale
		{
			set
			{
				double? v = value;
				if (v == null)
					return;
				// A null value leaves the scale unchanged; zero is accepted and yields a zero
				// deviation.
				if (v < 0)
					throw new AssertError(ErrorCode.ValueOutOfRange, value);
				this._scale = (double)value;
			}
		}

		public List<IVariability> _calculate(List<double?> samples)
		{
			List<double?> actualSamples = samples.filter(v => v != null && !isNaN(v));
			if (actualSamples == null) return null;
			var count = actualSamples.Count;
			// With fewer than two valid samples the n-1 divisor would be zero, so null is
			// returned.
			if (count > 1)
			{
				var avg = actualSamples.reduce((a, b) => a + b, 0) / count;
				var avgValue = (double)avg;
				var sampleSum = actualSamples.reduce((a, b) => a + (b - avgValue) * (b - avgValue), 0);
				// For samples 2 and 4: mean 3, squared sum 2, sqrt(2/1) ≈ 1.414, times scale.
				var deviate = Math.sqrt((double)sampleSum / (count - 1)) * _scale;
				var result = new List<IVariability>();
				// Iterates the original list so results keep the input's positions and count.
				foreach (var sample in samples)
				{
					if (sample == null || isNaN(sample))
					{
						result.push(_Variability._illegal());
					}
					else
					{
						result.push(_Variability._from(deviate, deviate, avgValue));
					}
				}
				return result;
			}
			return null;
		}
	}
}
