/*
 * Provides one-dimensional interpolation: linear, and quadratic and cubic Bézier built from
 * repeated linear interpolation. It also splits a point budget among segments by weight and
 * samples an ICurveLerp into a list of values.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CurveLerp
    {
        public static double _linear(double p1, double p2, double t)
        {
            return p1 + (p2 - p1) * t;
        }

        public static double _quadBezier(
            double p1,
            double p2,
            double p3,
            double t
            )
        {
            return _linear(_linear(p1, p2, t), _linear(p2, p3, t), t);
        }

        public static double _cubicBezier(
            double p1,
            double p2,
            double p3,
            double p4,
            double t
            )
        {
            return _quadBezier(
                _linear(p1, p2, t),
                _linear(p2, p3, t),
                _linear(p3, p4, t),
                t
                );
        }

        /// <summary>
        /// Each weight gets the floor of its share of total, and the leftover whole units are added
        /// one at a time to randomly chosen indices, so the result can differ between calls. An
        /// empty weights list gives an empty result.
        /// </summary>
        public static List<double> _getAppropriateLerpSizes(double total, List<double> weights)
        {
            if (weights.Count <= 0)
            {
                return new List<double>();
            }

            var sum = weights.reduce((a, b) => a + b, 0);
            var relative = weights.map((v) => { return v / sum; });
            var data = new List<double>();
            foreach (var r in relative)
            {
                data.push(floor(new double?(r * total)));
            }

            var restSize = total - data.reduce((a, b) => a + b, 0);
            var count = data.Count;
            while (restSize > 0)
            {
                var index = floor(new double?(((Math.random()) * (count))));
                data.set(index, data.get(index) + (1));
                restSize -= 1;
            }

            return data;
        }

        /// <summary>
        /// Sizes under 26 step by 1 and so sample only t = 0 and t = 1. Larger sizes step by
        /// 1/(size-1), aiming for size samples; for example, 48 steps by 1/47.
        /// </summary>
        public static List<double> _lerpBy(ICurveLerp lerp, double size)
        {
            var scale = _limitMin(size);
            var lerps = new List<double>();
            {
                double t = 0;

                while (t <= 1)
                {
                    lerps.push(lerp._lerp(t));
                    t += scale;
                }
            }

            // Accumulated floating-point steps can end just past 1 and miss the end point, so the
            // end point is appended here. For small sizes this adds a repeated end point; for
            // example, size 24 yields 3 values.
            if (lerps.Count < size)
            {
                lerps.push(lerp._lerp(1));
            }

            return lerps;
        }

        private static double _limitMin(double v)
        {
            if (v < 26)
            {
                return 1;
            }
            return 1 / (v - 1);
        }
    }
}
