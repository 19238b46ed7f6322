/*
 * Maps numbers linearly between a data range and 0..1, and back. from scans a list for its
 * minimum, maximum and mean, and y then scales a value into 0..1. On an instance made by inv, y
 * instead scales a 0..1 value back into the range. For example, from [2, 4, 6] gives min 2, max 6
 * and mean 4, so y(4) is 0.5 and inv().y(0.5) is 4.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearNormalizer : IFunction
    {
        private double apk;

        public double max
        {
            get
            {
                return this.apk;
            }
            private set
            {
                this.apk = value;
            }
        }

        private double apl;

        public double min
        {
            get
            {
                return this.apl;
            }
            private set
            {
                this.apl = value;
            }
        }

        private double c;

        public double mean
        {
            get
            {
                return this.c;
            }
            private set
            {
                this.c = value;
            }
        }

        private bool d;

        public bool isInvert
        {
            get
            {
                return this.d;
            }
            private set
            {
                this.d = value;
            }
        }

        public string type()
        {
            return "linearNormalizer";
        }

        protected _LinearNormalizer(double min, double max, double mean, bool isInvert) { this.max = max; this.min = min; this.mean = mean; this.isInvert = isInvert; }

        public static _LinearNormalizer from(List<double?> set)
        {
            if (set == null || set.Count == 0)
            {
                return null;
            }
            // Null entries count as 0 when seeding the minimum and in the mean's sum, and the mean
            // divides by the full count, nulls included.
            var min = _Utility._toNonNullNumber(set.get(0), 0);
            var max = min;
            var mean = default(double);
            foreach (var a in set)
            {
                max = GrapeCity.DataVisualization.TypeScript.Math.max(a, max);
                min = GrapeCity.DataVisualization.TypeScript.Math.min(a, min);
                mean += _Utility._toNonNullNumber(a, 0);
            }
            // A constant list would divide by zero, so the range becomes 0..1 instead; with a list
            // of all 5s, y maps 5 to 5.
            if (max == min)
            {
                max = 1;
                min = 0;
            }
            var isInvert = false;
            return new _LinearNormalizer(min, max, mean / set.Count, isInvert);
        }

        public double? y(double? x)
        {
            // Null and NaN pass through as null rather than being scaled.
            if (!x.HasValue || Functions.isNaN(x))
            {
                return default(double?);
            }
            return this.isInvert ? this.b(x.Value) : this.a(x.Value);
        }

        /// <summary>
        /// Returns a new instance with the direction flipped and leaves this one unchanged.
        /// </summary>
        public _LinearNormalizer inv()
        {
            return new _LinearNormalizer(this.min, this.max, this.mean, !this.isInvert);
        }

        private double a(double a)
        {
            return (a - this.min) / (this.max - this.min);
        }

        private double b(double a)
        {
            return a * (this.max - this.min) + this.min;
        }

        public Expression expression()
        {
            return null;
        }
    }
}
