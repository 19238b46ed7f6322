/*
 * Moves a set of points linearly toward another set that may have a different size, to animate one
 * shape into another. Each output coordinate is from + (to - from) * scale, so a scale of 0 gives
 * the source and 1 gives the target.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnimationTransformationUtility
    {
		public static List<List<double>> _scalePoints(double scale, List<double> fromXs, List<double> fromYs, List<double> toXs, List<double> toYs)
		{
			var toPoints = new List<double>();
			var toYPoints = new List<double>();
			var length = Math.min(fromXs.Count, fromYs.Count);
			var toLength = Math.min(toXs.Count, toYs.Count);
			double extendedCount, rest;
			// With fewer source points, each source fans out to c consecutive targets, and the
			// first rest sources take one extra. For example, 2 sources and 5 targets give
			// extendedCount 1 and rest 1, so source 0 feeds targets 0–2 and source 1 feeds targets
			// 3–4.
			if (length < toLength)
			{
				var segmentsPointsCount =
                    toLength - length;
				extendedCount = Math.floor(segmentsPointsCount / length);
				rest = segmentsPointsCount % length;
				double toJ = 0;
				for (var i = 0; i < length; i++)
				{
					var c = rest > 0 ? extendedCount + 2 : extendedCount + 1;
					for (var j = 0; j < c; j++)
					{
						var x = fromXs[i] +
		                    (toXs.get(toJ + j) - fromXs[i]) * scale;
						var y = fromYs[i] +
		                    (toYs.get(toJ + j) - fromYs[i]) * scale;
						toPoints.push(x);
						toYPoints.push(y);
					}
					toJ = toJ + c;
					rest--;
				}
			}
			else
			{
				var segmentsPointsCount =
                    length - toLength;
				extendedCount = Math.floor(segmentsPointsCount / toLength);
				rest = segmentsPointsCount % toLength;
				double fromJ = 0;
				// Otherwise each target uses one source point and skips the next c - 1; 5 sources
				// and 2 targets use sources 0 and 3.
				for (var j = 0; j < toLength; j++)
				{
					toPoints.push(fromXs.get(fromJ) + (toXs[j] - fromXs.get(fromJ)) * scale);
					toYPoints.push(fromYs.get(fromJ) + (toYs[j] - fromYs.get(fromJ)) * scale);
					var c = rest > 0 ? extendedCount + 2 : extendedCount + 1;
					fromJ = fromJ + c;
					rest--;
				}
			}
			return new List<List<double>> { toPoints, toYPoints };
		}
    }
}
