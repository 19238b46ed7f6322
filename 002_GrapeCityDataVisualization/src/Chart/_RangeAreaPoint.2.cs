/*
 * An immutable range area location whose x and y may be null. A flag set once in the constructor
 * records whether the point has a negative range.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RangeAreaPoint : IRangeAreaPoint, IXyLocation
    {
        private readonly double? _x;
        private readonly double? _y;
        private readonly bool _negativeRange;

        public _RangeAreaPoint(double? x, double? y, bool hasNegativeRange)
        {
            this._x = x;
            this._y = y;
            this._negativeRange = hasNegativeRange;
        }

        public bool _hasNegativeRange()
        {
            return this._negativeRange;
        }

        /// <summary>
        /// Null when no x was given; the area shape builders skip such points.
        /// </summary>
        public double? _getX()
        {
            return this._x;
        }

        public double? _getY()
        {
            return this._y;
        }
    }
}
