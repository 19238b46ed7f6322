/*
 * Maps values linearly between a data range and 0..1, with a flag choosing which direction y
 * applies. from scans a list once to gather min, max and mean, and inv returns a copy with the
 * direction flipped.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class LinearNormalizer : IFunction
    {
        public double max { get; private set; }
        public double min { get; private set; }
        public double mean { get; private set; }
        public bool isInvert { get; private set; }


        public string type()
        {
            return "linearNormalizer";
        }

        protected LinearNormalizer(double min, double max, double mean, bool isInvert)
        {
            this.max = max;
            this.min = min;
            this.isInvert = isInvert;
            this.mean = mean;
        }

        /// <summary>
        /// Returns null for a null or empty list; null entries count as 0 in the sum and still
        /// count in the mean's divisor.
        /// </summary>
        public static LinearNormalizer from(List<double?> set)
        {
            if (set == null || set.Count == 0)
            {
                return null;
            }

            double min;
            {
                var d = set.get(0);
                min = (d.HasValue) ? d.Value : 0;
            }
            double max = min;
            double sum = 0;
            for (var i = 0; i < set.Count; i++)
            {
                var d = set[i];
                sum += d.HasValue ? d.Value : 0;
                max = Math.max(d, max);
                min = Math.min(d, min);
            }

            // A zero-width range would make a divide by zero in the forward mapping, so it is
            // replaced by 0..1; for [5, 5], y(5) then returns 5.
            if (max == min)
            {
                max = 1;
                min = 0;
            }

            var linearNormalizer = new LinearNormalizer(min: min, max: max, mean: sum / (set.Count), isInvert: false);
            return linearNormalizer;
        }

        public double? y(double? x)
        {
            if (x == null || Functions.isNaN(x))
                return null;
            // For min 2 and max 6, forward y(4) gives (4-2)/4 = 0.5, and the inverted copy maps
            // 0.5 back to 0.5*4+2 = 4.
            return this.isInvert ? this.b(x.Value) : this.a(x.Value);
        }

        public LinearNormalizer inv()
        {
            return new LinearNormalizer(min: min, max: max, mean: mean, isInvert: !this.isInvert);
        }

        private double a(double a)
        {
            return (a - min) / (max - min);
        }

        private double b(double a)
        {
            return a * (max - min) + min;
        }

        public Expression expression() => null;
    }
}
