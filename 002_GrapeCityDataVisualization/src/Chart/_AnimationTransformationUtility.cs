/*
 * Blends one list of points toward another by a scale factor for animation, matching points by
 * index even when the two lists differ in length.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnimationTransformationUtility
    {
/// <summary>
/// Each output point is from + (to - from) * scale, so scale 0 gives the source point and 1 gives
/// the target. The result holds the x list then the y list, with one point per target. Each input's
/// length is the shorter of its x and y counts.
/// </summary>
public static List<List<double>> _scalePoints(double scale, List<double> fromXs, List<double> fromYs, List<double> toXs, List<double> toYs)
    {
        var nXs = new List<double>();
        var nYs = new List<double>();

        var fromLength = Math.min(fromXs.Count, fromYs.Count);
        var toLength = Math.min(toXs.Count, toYs.Count);
        if (fromLength < toLength)
        {
            var sLength = toLength - fromLength;
            var n = Math.floor(new double?(sLength / fromLength));
            var nLength = sLength % fromLength;
            // For example, 2 sources and 5 targets give n = 1 and a remainder of 1. Source 0 is
            // written 3 times, heading for targets 0 to 2. Source 1 is written twice, heading for
            // targets 3 and 4.
            for (double s = 0.0, i = 0.0; i < fromLength; i++)
            {
                var n1 = nLength > 0 ? n + 2 : n + 1;
                for (var u = 0; u < n1; u++)
                {
                    var x = fromXs.get(i) + (toXs.get(s + u) - fromXs.get(i)) * scale;
                    var y = fromYs.get(i) + (toYs.get(s + u) - fromYs.get(i)) * scale;
                    nXs.push(x);
                    nYs.push(y);
                }
                s += n1;
                nLength -= 1;
            }
        }
        else
        {
            // With at least as many sources as targets, each target takes one source and the
            // leftovers are skipped. For 5 sources and 2 targets, target 0 uses source 0 and
            // target 1 uses source 3. Equal lengths give n1 = 1, a one-to-one blend.
            var sLength = fromLength - toLength;
            var n = Math.floor(new double?(sLength / toLength));
            var nLength = sLength % toLength;
            var s = 0.0;
            for (var i = 0; i < toLength; i++)
            {
                nXs.push(fromXs.get(s) + (toXs.get(i) - fromXs.get(s)) * scale);
                nYs.push(fromYs.get(s) + (toYs.get(i) - fromYs.get(s)) * scale);
                var n1 = nLength > 0 ? n + 2 : n + 1;
                nLength -= 1;
                s += n1;
            }
        }
        return new List<List<double>>() { nXs, nYs };
    }
    }
}
