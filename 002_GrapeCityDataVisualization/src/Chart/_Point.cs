/*
 * A mutable two-dimensional point with checked setters, copying through clone and exact comparison
 * through equalsWith.
 */
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Point : IPoint, ICloneable<IPoint>, IEquatable<IPoint>, IReadOnlyPoint
    {
        public _Point(double x, double y)
        {
            // The constructor writes the backing fields directly, so its arguments skip the setter
            // checks that later assignments to x and y go through.
            this._x = x;
            this._y = y;
        }

        private double _x;
        public double x
        {
            get
            {
                return this._x;
            }
            set
            {
                // x rejects a value whose TypeOf result is not "number" or that is NaN, raising
                // RuntimeError.
                if (TypeOf(value) != "number" || isNaN(value))
                {
                    throw new RuntimeError(ErrorCode._UnexpectedInternalError, new object[] { value });
                }
                if (this._x != value)
                {
                    this._x = value;
                }
            }
        }

        private double _y;
        public double y
        {
            get
            {
                return this._y;
            }
            set
            {
                if (TypeOf(value) != "number")
                {
                    throw new RuntimeError(ErrorCode._UnexpectedInternalError, new object[] { value });
                }
                if (this._y != value)
                {
                    this._y = value;
                }
            }
        }

        public IPoint clone()
        {
            return new _Point(this.x, this.y);
        }

        public bool equalsWith(IPoint other)
        {
            if (other != null)
            {
                // Coordinates must match exactly with no tolerance; a null other gives false.
                return this.x == other.x && this.y == other.y;
            }
            return false;
        }
    }
}
