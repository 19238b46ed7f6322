/*
 * Holds the two point views a segment runs between, and compares segments by the identity of both
 * ends, in order.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ShapeSegment : IShapeSegment, IEquatable<IShapeSegment>
    {
        public ICartesianPointView _prev { get; private set; }

        public ICartesianPointView _next { get; private set; }

        public _ShapeSegment(ICartesianPointView prev, ICartesianPointView next)
        {
            _prev = prev;
            _next = next;
        }

        /// <summary>
        /// Null never matches. A segment from A to B differs from one from B to A, because _prev is
        /// compared only with _prev and _next only with _next.
        /// </summary>
        public bool equalsWith(IShapeSegment other)
        {
            if (other == null)
            {
                return false;
            }
            if (_prev == other._prev)
            {
                return _next == other._next;
            }
            return false;
        }
    }
}
