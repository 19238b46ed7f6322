/*
 * Holds a mutable rectangle as left, top, width and height, and derives right, bottom, location,
 * center and size from those four values on each read. Every write, including the ones made by the
 * constructor, inflate and offset, passes through a setter. Each setter throws RuntimeError for a
 * value that fails its number check or its NaN check. ReadOnlyRect offers one shared fixed
 * rectangle for callers that need an IRectangle no one can change.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _Rectangle : IRectangle
	{
		/// <summary>
		/// Assigning through the properties rather than the fields means the constructor rejects
		/// NaN in the same way as a later write.
		/// </summary>
		public _Rectangle(double left, double top, double width, double height)
		{
			this.left = left;
			this.top = top;
			this.width = width;
			this.height = height;
		}
		private double _left;
		private double _top;
		private double _width;
		private double _height;
		public double left {
            get {
                return this._left;
            }
            set {
                // A rejected value throws before the field is written, so the previous left
                // survives.
                if (!_Utility._anyObjectIsNumber(value) || TypeScript.Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.S_ERROR, new object[]{ value });
                }
                if (this._left != value)
                {
                    this._left = value;
                }
            }
		}

        public double top {
            get {
                return this._top;
            }
            set {
                if (!_Utility._anyObjectIsNumber(value) || TypeScript.Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.S_ERROR, new object[]{ value });
                }
                if (this._top != value)
                {
                    this._top = value;
                }
            }
		}

        public double width {
            get {
                return this._width;
            }
            set {
                if (!_Utility._anyObjectIsNumber(value) || TypeScript.Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.S_ERROR, new object[]{ value });
                }
                if (this._width != value)
                {
                    this._width = value;
                }
            }
		}

        public double height {
            get {
                return this._height;
            }
            set {
                if (!_Utility._anyObjectIsNumber(value) || TypeScript.Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.S_ERROR, new object[]{ value });
                }
                if (this._height != value)
                {
                    this._height = value;
                }
            }
		}

        /// <summary>
        /// Recomputed on every read, so a rectangle with left 10 and width 20 reports 30, and
        /// reports 35 after a later left of 15.
        /// </summary>
        public double right {
            get {
                return this.left + this.width;
            }
        } 

        public double bottom {
            get {
                return this.top + this.height;
            }
        }

        public IPoint location {
            get {
                return DrawingFactory.buildPoint(this.left, this.top);
            }
        } 

        public IPoint center {
            get {
                return DrawingFactory.buildPoint(this.left + this.width / 2, this.top + this.height / 2);
            }
        } 
        public ISize size {
            get {
                return DrawingFactory.buildSize(this.width, this.height);
            }
        } 
        public bool contains(IPoint point)
        {
            return _GeometricUtility._pointInRectangle(this.left, this.top, this.width, this.height, point.x, point.y);
        }
        /// <summary>
        /// Strict inequalities mean that touching edges do not count as an intersection: [0,10] and
        /// [10,20] fail because 10 &lt; 10 is false.
        /// </summary>
        public bool intersectsWith(IRectangle other)
        {
            return this.left < other.right && this.right > other.left && this.top < other.bottom && this.bottom > other.top;
        }
        /// <summary>
        /// Grows each axis by its delta on both sides and keeps the center fixed: left 10 and width
        /// 20 with inflate(5, 0) become left 5 and width 30, while the center stays at x = 20. A
        /// negative delta shrinks the rectangle in the same way.
        /// </summary>
        public void inflate(double dx, double dy)
        {
            this.left -= dx;
            this.width += 2 * dx;
            this.top -= dy;
            this.height += 2 * dy;
        }
        /// <summary>
        /// Moves the rectangle without changing its size, so right and bottom shift by the same
        /// deltas.
        /// </summary>
        public void offset(double dx, double dy)
        {
            this.left += dx;
            this.top += dy;
        }
        /// <summary>
        /// The copy goes through the constructor, so it passes the same setter checks and shares no
        /// state with this instance.
        /// </summary>
        public IRectangle clone() {
            return new _Rectangle(this.left, this.top, this.width, this.height);
        }
        
        /// <summary>
        /// Shared instance, so callers that need an unchangeable IRectangle do not allocate one
        /// each time.
        /// </summary>
        public static readonly IRectangle ReadOnlyRect = new _ReadOnlyRectangle();

        /// <summary>
        /// Compares left, top, width and height with exact equality, in that order, and stops at
        /// the first mismatch; a null other gives false.
        /// </summary>
        public bool equalsWith(IRectangle other) {
            if (other == null) {
                return false;
            }
            else if (this.left != other.left) {
                return false;
            }
            else if (this.top != other.top) {
                return false;
            }
            else if (this.width != other.width) {
                return false;
            }
            else if (this.height != other.height) {
                return false;
            }
            return true;
        }
    }
}
