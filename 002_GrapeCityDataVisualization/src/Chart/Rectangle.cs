/*
 * Rectangles defined by left, top, width and height, with derived right, bottom, location, center
 * and size, plus hit testing, overlap testing, inflating, offsetting, cloning and exact equality.
 * _Rectangle is the mutable form: its constructor and mutators all go through the property
 * setters, so each coordinate is validated on every write. EmptyRectangle is a fixed zero
 * rectangle at the origin whose setters throw AssertError, and ReadOnlyRect shares one instance of
 * it. Both types compute derived values on each read from the four stored numbers, so nothing is
 * cached.
 */
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Rectangle : IRectangle, ICloneable<IRectangle>, IEquatable<IRectangle>, IReadOnlyRectangle
    {
        /// <summary>
        /// One shared instance for all callers; because its setters throw, handing it out cannot
        /// let one caller change the rectangle another caller sees.
        /// </summary>
        public static readonly IRectangle ReadOnlyRect = new EmptyRectangle();

        public _Rectangle(double left, double top, double width, double height)
        {
            // Assigning through the properties rather than the fields means a NaN or non-number
            // passed to the constructor raises RuntimeError here.
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
        }

        private double _left;
        public double left
        {
            get
            {
                return this._left;
            }
            set
            {
                // Rejects values that fail _Utility._anyObjectIsNumber or are NaN; the top, width
                // and height setters repeat the same check.
                if (!_Utility._anyObjectIsNumber(value) || isNaN(value))
                {
                    throw new RuntimeError(ErrorCode._UnexpectedInternalError, new object[] { value });
                }
                if (this._left != value)
                {
                    this._left = value;
                }
            }
        }

        private double _top;
        public double top
        {
            get
            {
                return this._top;
            }
            set
            {
                if (!_Utility._anyObjectIsNumber(value) || isNaN(value))
                {
                    throw new RuntimeError(ErrorCode._UnexpectedInternalError, new object[] { value });
                }
                if (this._top != value)
                {
                    this._top = value;
                }
            }
        }

        private double _width;
        public double width
        {
            get
            {
                return this._width;
            }
            set
            {
                if (!_Utility._anyObjectIsNumber(value) || isNaN(value))
                {
                    throw new RuntimeError(ErrorCode._UnexpectedInternalError, new object[] { value });
                }
                if (this._width != value)
                {
                    this._width = value;
                }
            }
        }

        private double _height;
        public double height
        {
            get
            {
                return this._height;
            }
            set
            {
                if (!_Utility._anyObjectIsNumber(value) || isNaN(value))
                {
                    throw new RuntimeError(ErrorCode._UnexpectedInternalError, new object[] { value });
                }
                if (this._height != value)
                {
                    this._height = value;
                }
            }
        }

        public double right
        {
            get
            {
                // Recomputed on each read, so it follows later changes to left or width; e.g. left
                // 10 and width 20 give 30.
                return this.left + this.width;
            }
        }

        public double bottom
        {
            get
            {
                return this.top + this.height;
            }
        }

        public IPoint location
        {
            get
            {
                // Returns a new point on each call, so changing it does not move this rectangle.
                return new _Point(this.left, this.top);
            }
        }

        public IPoint center
        {
            get
            {
                // Example: left 10, width 20, top 0 and height 8 give center (20, 4).
                return new _Point(this.left + this.width / 2, this.top + this.height / 2);
            }
        }

        public ISize size
        {
            get
            {
                return new _Size(this.width, this.height);
            }
        }

        public bool contains(IPoint point)
        {
            return _GeometricUtility._pointInRectangle(this.left, this.top, this.width, this.height, point.x, point.y);
        }

        public bool intersectsWith(IRectangle other)
        {
            // Strict comparisons mean rectangles that only share an edge do not intersect: left 0
            // width 10 against left 10 fails because right 10 is not greater than 10.
            return this.left < other.right && this.right > other.left && this.top < other.bottom && this.bottom > other.top;
        }

        public void inflate(double dx, double dy)
        {
            // Grows the rectangle by dx on both the left and right sides and by dy on top and
            // bottom, keeping the center fixed; e.g. (10, 10, 20, 20) inflated by (5, 5) becomes
            // (5, 5, 30, 30), and negative values shrink it.
            this.left -= dx;
            this.top -= dy;
            this.width += 2 * dx;
            this.height += 2 * dy;
        }

        public void offset(double dx, double dy)
        {
            // Moves the location only; width and height stay the same.
            this.left += dx;
            this.top += dy;
        }

        public IRectangle clone()
        {
            // The copy is an independent _Rectangle, so later changes to either one do not affect
            // the other.
            return new _Rectangle(this.left, this.top, this.width, this.height);
        }

        public bool equalsWith(IRectangle other)
        {
            if (other != null)
            {
                // Exact double comparison with no tolerance; use
                // _RectanglePixelRoundEqualityComparer when rounding differences should be
                // ignored. A null other gives false.
                return this.left == other.left && this.width == other.width && this.top == other.top && this.height == other.height;
            }

            return false;
        }
    }

    /// <summary>
    /// Zero-sized rectangle at the origin whose setters all throw, so its values never change after
    /// construction.
    /// </summary>
    internal class EmptyRectangle : IRectangle, ICloneable<IRectangle>, IEquatable<IRectangle>, IReadOnlyRectangle
    {
        private double _left;
        private double _top;
        private double _width;
        private double _height;

        public EmptyRectangle()
        {
            this._left = 0;
            this._top = 0;
            this._width = 0;
            this._height = 0;
        }

        public double left
        {
            get
            {
                return this._left;
            }
            set
            {
                throw new AssertError(ErrorCode._AssertFailure, new object[] { "readonly" });
            }
        }

        public double top
        {
            get
            {
                return this._top;
            }
            set
            {
                throw new AssertError(ErrorCode._AssertFailure, new object[] { "readonly" });
            }
        }

        public double width
        {
            get
            {
                return this._width;
            }
            set
            {
                throw new AssertError(ErrorCode._AssertFailure, new object[] { "readonly" });
            }
        }

        public double height
        {
            get
            {
                return this._height;
            }
            set
            {
                throw new AssertError(ErrorCode._AssertFailure, new object[] { "readonly" });
            }
        }

        public double right
        {
            get
            {
                return this.left + this.width;
            }
        }

        public double bottom
        {
            get
            {
                return this.top + this.height;
            }
        }

        public IPoint location
        {
            get
            {
                return new _Point(this.left, this.top);
            }
        }

        public IPoint center
        {
            get
            {
                return new _Point(this.left + this.width / 2, this.top + this.height / 2);
            }
        }

        public ISize size
        {
            get
            {
                return new _Size(this.width, this.height);
            }
        }

        public bool contains(IPoint point)
        {
            return _GeometricUtility._pointInRectangle(this.left, this.top, this.width, this.height, point.x, point.y);
        }

        public bool intersectsWith(IRectangle other)
        {
            return this.left < other.right && this.right > other.left && this.top < other.bottom && this.bottom > other.top;
        }

        public void inflate(double dx, double dy)
        {
            // Since the left setter throws, inflate fails on its first assignment and leaves the
            // rectangle unchanged; offset behaves the same way.
            this.left -= dx;
            this.top -= dy;
            this.width += 2 * dx;
            this.height += 2 * dy;
        }

        public void offset(double dx, double dy)
        {
            this.left += dx;
            this.top += dy;
        }

        public IRectangle clone()
        {
            // Cloning returns another read-only zero rectangle, not a mutable _Rectangle.
            return new EmptyRectangle();
        }

        public bool equalsWith(IRectangle other)
        {
            if (other != null)
            {
                // Equal to any rectangle, read-only or not, whose four values are all zero.
                return this.left == other.left && this.top == other.top && this.width == other.width && this.height == other.height;
            }

            return false;
        }
    }
}
