/*
 * Provides an IRectangle whose left, top, width and height are fixed at zero. Every setter throws
 * AssertError, so the getters always report a zero rectangle. The derived members (right, bottom,
 * location, center, size) are computed from the getters in the same way as in _Rectangle. inflate
 * and offset go through the setters, so they throw before any value changes.
 */
namespace GrapeCity.DataVisualization.Chart
{
	internal class _ReadOnlyRectangle : IRectangle
	{
		private double _left;
		private double _top;
		private double _width;
		private double _height;

		/// <summary>
		/// These four fields are written only here, which keeps every instance equal to every
		/// other.
		/// </summary>
		public _ReadOnlyRectangle()
		{
			this._left = 0;
			this._top = 0;
			this._width = 0;
			this._height = 0;
		}

		public double left {
            get {
                return this._left;
            }
            // Any write, including one that would store the same value, throws.
            set {
                throw new AssertError(ErrorCode.A_ERROR, new object[]{ "" });
            }
		}

        public double top {
            get {
                return this._top;
            }
            set {
                throw new AssertError(ErrorCode.A_ERROR, new object[]{ "" });
            }
		}

        public double width {
            get {
                return this._width;
            }
            set {
                throw new AssertError(ErrorCode.A_ERROR, new object[]{ "" });
            }
		}

        public double height {
            get {
                return this._height;
            }
            set {
                throw new AssertError(ErrorCode.A_ERROR, new object[]{ "" });
            }
		}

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

        /// <summary>
        /// With every side at zero, the center is the point (0, 0), the same as location.
        /// </summary>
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
        /// The comparisons are strict, so rectangles that only share an edge do not intersect: a
        /// right of 10 against another left of 10 fails 10 &gt; 10.
        /// </summary>
        public bool intersectsWith(IRectangle other)
        {
            return this.left < other.right && this.right > other.left && this.top < other.bottom && this.bottom > other.top;
        }
        /// <summary>
        /// The first statement calls the left setter, which throws, so width, top and height are
        /// never reached.
        /// </summary>
        public void inflate(double dx, double dy)
        {
            this.left -= dx;
            this.width += 2 * dx;
            this.top -= dy;
            this.height += 2 * dy;
        }
        public void offset(double dx, double dy)
        {
            this.left += dx;
            this.top += dy;
        }
        /// <summary>
        /// Returns a new zero rectangle, which equalsWith reports as equal to this one.
        /// </summary>
        public IRectangle clone() {
            return new _ReadOnlyRectangle();
        }

        /// <summary>
        /// Compares the raw side values of any IRectangle, so a _Rectangle built with (0, 0, 0, 0)
        /// also counts as equal.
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
