/*
 * Holds a mutable two-dimensional point as a pair of doubles exposed through IPoint. The
 * constructor writes the fields directly, so its arguments skip the checks that the x and y
 * setters run before storing a value. clone and equalsWith let callers copy and compare points
 * without knowing the concrete type.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _Point : IPoint
	{
		private double _x;
		private double _y;
		public _Point(double x, double y)
		{
			this._x = x;
			this._y = y;
		}

		public double x {
            get {
                return this._x;
            }
            set
            {
                // A value that fails this check throws RuntimeError with the value attached, and
                // the stored coordinate stays as it was.
                if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(value) != "" || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.S_ERROR, new object[]{ value });
                }
                if (this._x != value)
                {
                    this._x = value;
                }
            }
		}

        public double y {
            get {
                return this._y;
            }
            set
            {
                if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(value) != "")
                {
                    throw new RuntimeError(ErrorCode.S_ERROR, new object[]{ value });
                }
                if (this._y != value)
                {
                    this._y = value;
                }
            }
		}

        /// <summary>
        /// Builds a separate _Point from the current coordinates, so later changes to the copy do
        /// not reach this instance.
        /// </summary>
        public IPoint clone() {
            return new _Point(this.x, this.y);
        }
        /// <summary>
        /// Uses exact double equality, so 0.1 + 0.2 does not match 0.3, and a NaN coordinate never
        /// matches itself; a null other gives false.
        /// </summary>
        public bool equalsWith(IPoint other) {
            if (other != null && this.x == other.x && this.y == other.y)
            {
                return true;
            }
            return false;
        }
	}
}
