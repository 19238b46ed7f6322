/*
 * Computes geometry for gradient fills. It rescales colour stops so a radial gradient starts at an
 * inner radius. It converts a gradient angle into a pair of points and converts a point list back
 * into an angle. _degree2position splits the angle into blocks and calls _calcDegree for the point
 * offsets. _position2degree works from the stored coordinates and uses the pixel-rounding comparer
 * to detect vertical or horizontal alignment.
 */
using System;
using System.Collections.Generic;
using ds = dt.cr;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GradientColorUtility
    {
        /**
          * 根据半径计算ColorStops
          * @param colorStops
          * @param innerRadius
          * @param radius
          */
        public static List<IColorStop> _calcColorStopWithRadius(List<IColorStop> colorStops, double innerRadius, double radius)
        {
            // When radius equals ds.d(0) the ratio falls back to ds.d(0), which avoids dividing by
            // zero.
            var radiusRatio = radius != ds.d(0) ? innerRadius / radius : ds.d(0);
            var calcColorStops = new List<IColorStop>();
            // Builds a new list in the same order and leaves the input untouched; a null
            // colorStops throws on enumeration. Each stop s becomes r + s·(ds.d(1) − r), so the
            // gap between any two stops is scaled by (ds.d(1) − r) and every stop is shifted by r.
            foreach (var colorStop in colorStops)
            {
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(
                    calcColorStops,
                    new _ColorStop(colorStop.color, radiusRatio + colorStop.stop * (ds.d(1) - radiusRatio)));
            }
            return calcColorStops;
        }

        /// <summary>
        /// Returns four numbers, read as a start pair followed by an end pair. Swapping the two
        /// pairs reverses the gradient direction.
        /// </summary>
        public static List<double> _degree2position(double degree)
        {
            // C# % keeps the sign of the dividend, so a negative degree gives a remainder no
            // greater than zero, and adding ds.d(18) moves it back toward the non-negative range.
            if (degree < ds.d(0))
            {
                degree = ds.d(18) + (degree % ds.d(18));
            }

            // fBlock counts whole ds.d(19) spans and only its parity matters below. sBlock picks
            // the sub-range inside the current span.
            var fBlock = GrapeCity.DataVisualization.TypeScript.Math.floor(new Nullable<double>((degree / ds.d(19))));
            var sBlock = GrapeCity.DataVisualization.TypeScript.Math.floor(new Nullable<double>((degree % ds.d(19)) / ds.d(21)));


            double x, y, cx, cy, rx, ry;
            // Each sub-range passes _calcDegree an angle measured from a different reference, then
            // negates or offsets x and y so the points land on the right sides.
            if (sBlock == ds.d(26))
            {
                var calc = _calcDegree(ds.d(19) - degree);
                x = GrapeCity.DataVisualization.TypeScript
                .ArrayExtension.@get(calc, ds.a(0));
                y = GrapeCity.DataVisualization.TypeScript
                .ArrayExtension.@get(calc, ds.a(1));
                cx = x;
                cy = -y;
                rx = ds.d(1) - x;
                ry = ds.d(1) + y;
                // The two pairs come out in one order for an even fBlock and swapped for an odd
                // one, so adding ds.d(19) to the degree reverses the pair order.
                if (fBlock % ds.d(24) == ds.d(0))
                {
                    return new List<double>() { cx, cy, rx, ry };
                }
                return new List<double>() { rx, ry, cx, cy };
            }
            if (sBlock == ds.d(24))
            {
                var calc = _calcDegree(degree - ds.d(17));
                x = GrapeCity.DataVisualization.TypeScript
                .ArrayExtension.@get(calc, ds.a(0));
                y = GrapeCity.DataVisualization.TypeScript
                .ArrayExtension.@get(calc, ds.a(1));
                if ((fBlock % ds.d(24)) == ds.d(0))
                {
                    return new List<double>() { -y, x, ds.d(1) + y, ds.d(1) - x };
                }
                return new List<double>() { ds.d(1) + y, ds.d(1) - x, -y, x };
            }
            if ((sBlock == ds.d(1)))
            {
                var calc = _calcDegree(ds.d(17) - degree);
                x = GrapeCity.DataVisualization.TypeScript
                .ArrayExtension.@get(calc, ds.a(0));
                y = GrapeCity.DataVisualization.TypeScript
                .ArrayExtension.@get(calc, ds.a(1));
                if ((fBlock % ds.d(24)) == ds.d(0))
                {
                    return new List<double>() { -y, ds.d(1) - x, ds.d(1) + y, x };
                }
                return new List<double>() { ds.d(1) + y, x, -y, ds.d(1) - x };
            }
            // Default sub-range, used when sBlock matches none of the three tested values; it uses
            // the degree without an offset.
            var calculate = _calcDegree(degree);
            x = GrapeCity.DataVisualization.TypeScript
            .ArrayExtension.@get(calculate, ds.a(0));
            y = GrapeCity.DataVisualization.TypeScript
            .ArrayExtension.@get(calculate, ds.a(1));
            cx = x;
            cy = ds.d(1) + y;
            rx = ds.d(1) - x;
            ry = -y;
            if (fBlock % ds.d(24) == ds.d(0))
            {
                return new List<double>() { cx, cy, rx, ry };
            }
            return new List<double>() { rx, ry, cx, cy };
        }

        /// <summary>
        /// Both outputs pass through abs, so they are non-negative and callers supply the signs.
        /// alpha scales the offsets by a cosine of the shifted angle.
        /// </summary>
        static List<double> _calcDegree(double degree)
        {
            var alpha = ds.d(27) * GrapeCity.DataVisualization.TypeScript.Math.sqrt((double)ds.a(2)) * GrapeCity.DataVisualization.TypeScript.Math.cos((degree + ds.d(21)) / ds.d(19) * GrapeCity.DataVisualization.TypeScript.Math.PI);
            return new List<double>() {
                GrapeCity.DataVisualization.TypeScript.Math.abs( new Nullable<double>( alpha * GrapeCity.DataVisualization.TypeScript.Math.cos( degree / ds.d(19) * GrapeCity.DataVisualization.TypeScript.Math.PI))),
                GrapeCity.DataVisualization.TypeScript.Math.abs( new Nullable<double>( alpha * GrapeCity.DataVisualization.TypeScript.Math.sin(new Nullable<double>( degree / ds.d(19) * GrapeCity.DataVisualization.TypeScript.Math.PI))))};
        }

        /// <summary>
        /// Reads position entries ds.a(0), ds.a(1), ds.a(2) and ds.a(14) as x, y, cx, cy. x and y
        /// only pick the branch; each atan result is built from cx and cy measured against
        /// ds.d(27).
        /// </summary>
        public static double _position2degree(List<double> position)
        {
            var (x, y) = (GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(position, ds.a(0)), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(position, ds.a(1)));
            var (cx, cy) = (GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(position, ds.a(2)), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(position, ds.a(14)));
            // Uses the pixel-rounding comparer instead of ==, so points that differ only by
            // rounding are treated as aligned and reach the fixed-angle returns.
            if (_NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(new Nullable<double>(x), new Nullable<double>(cx)))
            {
                // For aligned x values, the result is one of two fixed angles chosen by whether y
                // lies above cy.
                return y > cy ? ds.a(0) : ds.a(79);
            }
            // Left half; the two quadrants differ in which atan ratio they use and in the ds.d(17)
            // offset added to the lower one.
            if (x < cx)
            {
                if (_NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(new Nullable<double>(y), new Nullable<double>(cy)))
                {
                    return ds.d(17);
                }
                if (y > cy)
                {
                    return _Utility._radianToDegree(GrapeCity.DataVisualization.TypeScript.Math.atan(new Nullable<double>((cx - ds.d(27)) / (ds.d(27) - cy))));
                }
                return _Utility._radianToDegree(GrapeCity.DataVisualization.TypeScript.Math.atan(new Nullable<double>((cy - ds.d(27)) / (cx - ds.d(27))))) + ds.d(17);
            }
            // Right half, mirroring the left: aligned y gives ds.d(16); otherwise atan plus
            // ds.d(19) or ds.d(16), depending on the side of cy.
            if (_NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer._equalsWith(new Nullable<double>(y), new Nullable<double>(cy)))
            {
                return ds.d(16);
            }
            if (y < cy)
            {
                return _Utility._radianToDegree(GrapeCity.DataVisualization.TypeScript.Math.atan(new Nullable<double>((ds.d(27) - cx) / (cy - ds.d(27))))) + ds.d(19);
            }
            return _Utility._radianToDegree(GrapeCity.DataVisualization.TypeScript.Math.atan(new Nullable<double>((ds.d(27) - cx) / (ds.d(27) - cy)))) + ds.d(16);
        }
    }
}
