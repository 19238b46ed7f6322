/*
 * Treats two rectangles as equal when left, top, width and height each match under a
 * pixel-rounding number comparer; two nulls are equal and a single null is not.
 */
using System.Collections;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectanglePixelRoundEqualityComparer : IEqualityComparer<IRectangle>
    {
        private readonly IEqualityComparer<double?> _numberPixelRoundEqualityComparer;

        public _RectanglePixelRoundEqualityComparer(double? precision=null)
        {
            // Without a precision the shared default number comparer is reused; a precision
            // creates a new comparer for that precision.
            this._numberPixelRoundEqualityComparer = precision != null ? new _NumberPixelRoundEqualityComparer(precision) : _NumberPixelRoundEqualityComparer._numberPixelRoundEqualityComparer;
        }

        public bool _equalsWith(IRectangle a, IRectangle b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            if (a != null && b != null)
            {
                return this._numberPixelRoundEqualityComparer._equalsWith(a.left, b.left) && this._numberPixelRoundEqualityComparer._equalsWith(a.top, b.top)
                    && this._numberPixelRoundEqualityComparer._equalsWith(a.width, b.width) && this._numberPixelRoundEqualityComparer._equalsWith(a.height, b.height);
            }

            return false;
        }

        /// <summary>
        /// Default instance built without a precision, for callers that need no custom rounding.
        /// </summary>
        public static readonly IEqualityComparer<IRectangle> _rectanglePixelRoundEqualityComparer = new _RectanglePixelRoundEqualityComparer();
    }
}
