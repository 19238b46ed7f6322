/*
 * Holds an optional lower and an optional upper y bound as a mutable pair; either may be null, and
 * nothing checks that the lower bound is below the upper one.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _YValueRange
    {
        private double? _lowerY;

        private double? _upperY;
        /// <summary>
        /// Assigns through the public setters, which store the values unchanged.
        /// </summary>
        public _YValueRange(double? lowerY, double? upperY)
        {
            this.lowerY = lowerY;
            this.upperY = upperY;
        }

        public double? lowerY
        {
            get
            {
                return this._lowerY;
            }

            set
            {
                this._lowerY = value;
            }
        }

        public double? upperY
        {
            get
            {
                return this._upperY;
            }

            set
            {
                this._upperY = value;
            }
        }

    }
}
