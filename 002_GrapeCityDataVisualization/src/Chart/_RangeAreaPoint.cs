/*
 * Point of a range area that stores nullable x and y coordinates exactly as given, without
 * validation, plus a flag set at construction that _hasNegativeRange reports back unchanged.
 */
#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
    public class _RangeAreaPoint : IRangeAreaPoint, IXyLocation
    {
        private readonly double? _x;
        private readonly double? _y;
        private readonly bool _negativeRange;
        public _RangeAreaPoint(double? x, double? y, bool hasNegativeRange)
        {
            _x = x;
            _y = y;
            _negativeRange = hasNegativeRange;
        }

        public bool _hasNegativeRange()
        {
            return _negativeRange;
        }

        public double? _getX()
        {
            return _x;
        }

        public double? _getY()
        {
            return _y;
        }
    }
}
