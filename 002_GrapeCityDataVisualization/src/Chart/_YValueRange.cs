/*
 * Holds an optional lower and upper Y value as a mutable pair. Either bound may be null, and the
 * constructor stores both as given without checking their order.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _YValueRange
    {
        double? _lowerY;
        double? _upperY;

        public double? lowerY
        {
            get => _lowerY;
            set => _lowerY = value;
        }

        public double? upperY
        {
            get => _upperY;
            set => _upperY = value;
        }

        public _YValueRange(double? lowerY, double? upperY)
        {
            this.lowerY = lowerY;
            this.upperY = upperY;
        }
    }
}
