namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

internal class Utils
    {

        /// <summary>
        /// Linearly interpolates between two values `a` and `b`.
        /// </summary>
        /// <param name="a">The first value.</param>
        /// <param name="b">The second value.</param>
        /// <param name="percent">The percent to interpolate (0 - 1).</param>
        public static double lerp(double? a, double? b, double percent)
        {
            a = a ?? 0;
            b = b ?? 0;
            return a.Value + (b - a).Value * percent;
        }

        public static double lerpValue(double? a, double? b, double percent)
        {
            a = a ?? 0;
            b = b ?? 0;
            return a.Value + (b - a).Value * percent;
        }

        /// <summary>
        /// Linearly interpolates between two points `p0` and `p1`.
        /// </summary>
        /// <param name="p0">The first point.</param>
        /// <param name="p1">The second point.</param>
        /// <param name="percent">The percent to interpolate (0 - 1).</param>
        public static IPoint lerpPoint(IReadOnlyPoint p0, IReadOnlyPoint p1, double percent)
        {
            return DrawingFactory.buildPoint(
                Utils.lerp(p0.x, p1.x, percent),
                Utils.lerp(p0.y, p1.y, percent)
            );
        }

        /// <summary>
        /// Linearly interpolates between two rects `r0` and `r1`.
        /// </summary>
        /// <param name="r0">The first rect.</param>
        /// <param name="r1">The second rect.</param>
        /// <param name="percent">The percent to interpolate (0 - 1).</param>
        public static IRectangle lerpRectangle(IReadOnlyRectangle r0, IReadOnlyRectangle r1, double percent)
        {
            return DrawingFactory.buildRectangle(
                Utils.lerp(r0.left, r1.left, percent),
                Utils.lerp(r0.top, r1.top, percent),
                Utils.lerp(r0.width, r1.width, percent),
                Utils.lerp(r0.height, r1.height, percent)
            );
        }

        /// <summary>
        /// Linearly interpolates between two strings containing number sequences.
        /// </summary>
        /// <param name="s0">The first string.</param>
        /// <param name="s1">The second string.</param>
        /// <param name="percent">The percent to interpolate (0 - 1).</param>
        /// <returns>The interpolated string.</returns>
        public static string lerpString(string s0, string s1, double percent)
        {
            var regEx = new RegExp(@"-?\d+(\.\d+)?", "g");

            var n0 = toNumberArray(s0);
            int i = 0;
            return s1.replace(regEx, (s, group) => {
                var n = i < n0.Count ? n0[i] : null;
                i++;
                if (n == null)
                {
                    n = 0;
                }
                var groupPrecision = group == null ? 0 : group.Length - 1;
                double precision = 0;
                if (percent == 1)
                {
                    precision = groupPrecision;
                }
                else
                {
                    var startPrecision = getPrecision(n.Value);
                    precision = startPrecision > groupPrecision ? startPrecision : groupPrecision;
                }
                var v = lerp(
                    n,
                    toNumber(s),
                    percent
                );
                return v.toFixed(precision);
            });
        }

        static int getPrecision(double a)
        {
            var s = a.toString();
            var i = s.indexOf(".");
            if (i == -1)
                return 0;
            return s.Length - i - 1;
        }

        public static List<double?> toNumberArray(string s)
        {
            var a = new List<double?>();
            RegExpArray result = null;
            var regEx = new RegExp(@"(-?\d+\.?(\d+)?)", "g");
            while ((result = regEx.exec(s)) != null)
            {
                a.push(toNumber(result[1]));
            }
            return a;
        }

        static double? toNumber(string s)
        {
            if (s != null)
            {
                var valueAsNumber = Functions.ToNumber(s);
                if (!Functions.isNaN(valueAsNumber))
                {
                    return valueAsNumber;
                }
            }
            return null;
        }

    }


}
