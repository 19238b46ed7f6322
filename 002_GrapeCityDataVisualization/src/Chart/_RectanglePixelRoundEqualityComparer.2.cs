/*
 * Compares rectangles side by side through a number comparer. A precision value, when given,
 * builds its own number comparer for this instance. When no precision is given, the constructor
 * uses the shared default number comparer instead. The static instance covers the common case of
 * the default precision.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectanglePixelRoundEqualityComparer : IEqualityComparer<IRectangle>
    {
        private readonly IEqualityComparer<double?> _numberEqualityComparer;

		public _RectanglePixelRoundEqualityComparer(double? precision = null)
		{
            // A null precision reuses the shared default number comparer instead of allocating a
            // new one.
            _numberEqualityComparer = precision != null ? new _NumberPixelRoundEqualityComparer(precision) : _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer;
        }

        /// <summary>
        /// Two null rectangles are equal and a single null is not. After that, left, top, width and
        /// height are checked in order, and the first pair the number comparer rejects ends the
        /// check with false.
        /// </summary>
        public bool _equalsWith(IRectangle a, IRectangle b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (!this._numberEqualityComparer._equalsWith(a.left, b.left))
            {
                return false;
            }
            if (!this._numberEqualityComparer._equalsWith(a.top, b.top))
            {
                return false;
            }
            if (!this._numberEqualityComparer._equalsWith(a.width, b.width))
            {
                return false;
            }
            if (!this._numberEqualityComparer._equalsWith(a.height, b.height))
            {
                return false;
            }
            return true;
		}

        /// <summary>
        /// Built without a precision, so it uses the shared default number comparer.
        /// </summary>
        public readonly static IEqualityComparer<IRectangle> _rectanglePixelRoundEqualityComparer = new _RectanglePixelRoundEqualityComparer();

    }
}
