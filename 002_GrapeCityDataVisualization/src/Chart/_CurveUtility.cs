using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Cubic Bezier helper for one coordinate of a curve: the parameters t in [0, 1] at which the
    /// coordinate takes a given value (the coordinate at a parameter is _CurveLerp._cubicBezier).
    /// </summary>
    public static class _CurveUtility
    {
        private const double _epsilon = 1e-8;

        /// <summary>
        /// Adds to roots each parameter t in [0, 1] where the cubic Bezier with control values p0..p3
        /// equals value, and returns how many were added.
        /// </summary>
        public static int _cubicRootAt(double p0, double p1, double p2, double p3, double value, List<double> roots)
        {
            // B(t) - value written as a t^3 + b t^2 + c t + d.
            var a = p3 - p0 + 3 * (p1 - p2);
            var b = 3 * (p0 - 2 * p1 + p2);
            var c = 3 * (p1 - p0);
            var d = p0 - value;

            var found = new List<double>();
            if (System.Math.Abs(a) < _epsilon)
            {
                _quadraticRoots(b, c, d, found);
            }
            else
            {
                var bn = b / a;
                var cn = c / a;
                var dn = d / a;
                // t = x - bn / 3 turns the equation into x^3 + p x + q = 0.
                var shift = bn / 3;
                var p = cn - bn * bn / 3;
                var q = 2 * bn * bn * bn / 27 - bn * cn / 3 + dn;
                var discriminant = q * q / 4 + p * p * p / 27;
                if (System.Math.Abs(discriminant) < _epsilon)
                {
                    if (System.Math.Abs(p) < _epsilon)
                    {
                        found.Add(-shift);
                    }
                    else
                    {
                        found.Add(3 * q / p - shift);
                        found.Add(-3 * q / (2 * p) - shift);
                    }
                }
                else if (discriminant > 0)
                {
                    var sqrt = System.Math.Sqrt(discriminant);
                    found.Add(System.Math.Cbrt(-q / 2 + sqrt) + System.Math.Cbrt(-q / 2 - sqrt) - shift);
                }
                else
                {
                    var r = System.Math.Sqrt(-p / 3);
                    var cos = -q / (2 * r * r * r);
                    var phi = System.Math.Acos(System.Math.Max(-1, System.Math.Min(1, cos)));
                    for (var k = 0; k < 3; k++)
                    {
                        found.Add(2 * r * System.Math.Cos((phi - 2 * System.Math.PI * k) / 3) - shift);
                    }
                }
            }

            var count = 0;
            foreach (var t in found)
            {
                if (t >= 0 && t <= 1)
                {
                    roots.Add(t);
                    count++;
                }
            }
            return count;
        }

        private static void _quadraticRoots(double a, double b, double c, List<double> found)
        {
            if (System.Math.Abs(a) < _epsilon)
            {
                if (System.Math.Abs(b) >= _epsilon)
                {
                    found.Add(-c / b);
                }
                return;
            }
            var discriminant = b * b - 4 * a * c;
            if (System.Math.Abs(discriminant) < _epsilon)
            {
                found.Add(-b / (2 * a));
            }
            else if (discriminant > 0)
            {
                var sqrt = System.Math.Sqrt(discriminant);
                found.Add((-b + sqrt) / (2 * a));
                found.Add((-b - sqrt) / (2 * a));
            }
        }
    }
}
