/*
 * Converts between gradient angles in degrees and start/end point pairs in a unit box, and
 * rescales color stops for ring-shaped radial fills. _degree2position builds [x1, y1, x2, y2] from
 * an angle, and _position2degree reads an angle back from such a list. Nothing is shared between
 * calls.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public class _GradientColorUtility
    {
        /// <summary>
        /// Squeezes stops from [0, 1] into [innerRadius/radius, 1] in a new list; e.g. inner 20,
        /// radius 100 gives ratio 0.2, and stop 0.5 becomes 0.2 + 0.5 * 0.8 = 0.6. A zero radius
        /// leaves stops unchanged.
        /// </summary>
        public static List<IColorStop> _calcColorStopWithRadius(List<IColorStop> colorStops, double innerRadius, double radius)
        {
            double _offsetRatio = radius != 0 ? innerRadius / radius : 0;
            var _calculatedColors = new List<IColorStop>();
            foreach (var _color in colorStops)
            {
                _calculatedColors.push(new _ColorStop(_color.color, _offsetRatio + _color.stop * (1 - _offsetRatio)));
            }
            return _calculatedColors;
        }

        public static List<double> _degree2position(double degree)
        {
            // Moves a negative angle into range, e.g. -90 becomes 270.
            if (degree < 0)
            {
                degree = 360 + (degree % 360);
            }

            // roundNum is the half-turn (0 below 180, 1 from 180 to 360) and gearNum the 45-degree
            // sector within it; each sector turns its angle into a 0 to 45 offset for
            // _calcPointPosition.
            var roundNum = Math.floor(degree / 180);
            var gearNum = Math.floor((degree % 180) / 45);

            if (gearNum == 3)
            {
                var position = _calcPointPosition(180 - degree);
                var offsetWidth = position[0];
                var offsetHeight = position[1];

                var x1 = offsetWidth;
                var y1 = -offsetHeight;
                var x2 = 1 - offsetWidth;
                var y2 = 1 + offsetHeight;
                // An odd half-turn points the opposite way, so the same points come back with
                // start and end swapped; e.g. 90 gives [0, 0.5, 1, 0.5] and 270 gives [1, 0.5, 0,
                // 0.5].
                if (roundNum % 2 == 0)
                {
                    return new List<double>() { x1, y1, x2, y2 };
                }
                else
                {
                    return new List<double>() { x2, y2, x1, y1 };
                }
            }
            else if (gearNum == 2)
            {
                var position = _calcPointPosition(degree - 90);
                var offsetWidth = position[0];
                var offsetHeight = position[1];

                var x1 = -offsetHeight;
                var y1 = offsetWidth;
                var x2 = 1 + offsetHeight;
                var y2 = 1 - offsetWidth;
                if (roundNum % 2 == 0)
                {
                    return new List<double>() { x1, y1, x2, y2 };
                }
                else
                {
                    return new List<double>() { x2, y2, x1, y1 };
                }
            }
            else if (gearNum == 1)
            {
                var position = _calcPointPosition(90 - degree);
                var offsetWidth = position[0];
                var offsetHeight = position[1];

                var x1 = -offsetHeight;
                var y1 = 1 - offsetWidth;
                var x2 = 1 + offsetHeight;
                var y2 = offsetWidth;
                if (roundNum % 2 == 0)
                {
                    return new List<double>() { x1, y1, x2, y2 };
                }
                else
                {
                    return new List<double>() { x2, y2, x1, y1 };
                }
            }
            else
            {
                // Sector 0 covers 0 up to 45 degrees; 0 yields bottom centre (0.5, 1) to top
                // centre (0.5, 0).
                var position = _calcPointPosition(degree);
                var offsetWidth = position[0];
                var offsetHeight = position[1];

                var x1 = offsetWidth;
                var y1 = 1 + offsetHeight;
                var x2 = 1 - offsetWidth;
                var y2 = -offsetHeight;
                if (roundNum % 2 == 0)
                {
                    return new List<double>() { x1, y1, x2, y2 };
                }
                else
                {
                    return new List<double>() { x2, y2, x1, y1 };
                }
            }
        }

        /// <summary>
        /// Gives the absolute x and y distances an end point lies past the box edge for offset
        /// angle a: a = 0 gives (0.5, 0) and a = 45 gives (0, 0), so 45 degrees runs corner to
        /// corner.
        /// </summary>
        private static List<double> _calcPointPosition(double a)
        {
            var c = 0.5 * Math.sqrt(2) * Math.cos((a + 45) / 180 * Math.PI);

            return new List<double> { Math.abs(c * Math.cos(a / 180 * Math.PI)), Math.abs(c * Math.sin(a / 180 * Math.PI)) };
        }
        /// <summary>
        /// Coordinates are compared after pixel rounding. Vertical and horizontal lists return 0,
        /// 90, 180 or 270; otherwise the end point's arctangent about centre (0.5, 0.5) is added to
        /// its quadrant base, e.g. [0, 1, 1, 0] gives atan(0.5 / 0.5) = 45.
        /// </summary>
        public static double _position2degree(List<double> position)
        {
            var x1 = position[0];
            var y1 = position[1];
            var x2 = position[2];
            var y2 = position[3];
            var comparer = _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer;

            if (comparer._equalsWith(x1, x2))
            {
                return y1 > y2 ? 0 : 180;
            }
            else if (x1 < x2)
            {
                if (comparer._equalsWith(y1, y2))
                {
                    return 90;
                }
                if (y1 > y2)
                {
                    return _Utility._radianToDegree(Math.atan((x2 - 0.5) / (0.5 - y2)));
                }
                else
                {
                    return _Utility._radianToDegree(Math.atan((y2 - 0.5) / (x2 - 0.5))) + 90;
                }
            }
            else
            {
                if (comparer._equalsWith(y1, y2))
                {
                    return 270;
                }
                if (y1 < y2)
                {
                    return _Utility._radianToDegree(Math.atan((0.5 - x2) / (y2 - 0.5))) + 180;
                }
                else
                {
                    return _Utility._radianToDegree(Math.atan((0.5 - x2) / (0.5 - y2))) + 270;
                }
            }
        }
    }
}
