/*
 * Produces the lines of a straight error bar as arrays {x1, y1, x2, y2}, relative to the join
 * point at (0, 0). There is one stem of length barLen. When the end cap is on, a crossbar of
 * _capLength is centred across the stem's far end.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Straight error bar of length barLen from the join point, upward/rightward when positive,
    /// with an optional cap across its end.
    /// </summary>
    public class _RectangularErrorBarPrototype : _ErrorBarPrototype
    {
        private readonly bool _vertical;

        private readonly bool _positive;

        public double barLen { get; set; }

        public _RectangularErrorBarPrototype(bool vertical, bool positive, bool endCap) : base(endCap)
        {
            this._vertical = vertical;
            this._positive = positive;
        }

        protected override List<double[]> _segments()
        {
            var result = new List<double[]>();
            // A positive vertical bar ends at negative barLen, because upward means smaller y. For
            // example, barLen 8 gives an end of -8 when vertical and positive, 8 when vertical and
            // negative, and 8 when horizontal and positive.
            double end = this._vertical ? (this._positive ? -this.barLen : this.barLen) : (this._positive ? this.barLen : -this.barLen);
            double half = _capLength / 2;
            if (this._vertical)
            {
                result.Add(new double[] { 0, 0, 0, end });
                if (this._endCap)
                {
                    // The cap runs horizontally from -half to half at the stem's end. For example,
                    // _capLength 6 spans x -3 to 3.
                    result.Add(new double[] { -half, end, half, end });
                }
            }
            else
            {
                result.Add(new double[] { 0, 0, end, 0 });
                if (this._endCap)
                {
                    // On a horizontal bar the cap runs vertically instead.
                    result.Add(new double[] { end, -half, end, half });
                }
            }
            return result;
        }
    }
}
