/*
 * Holds an immutable axis-aligned rectangle given by left, top, width and height, and reports its
 * kind as RectangleRegion. It compares itself field by field with other rectangle regions and
 * delegates point containment to the shared geometric helper.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleRegion : IRectangleRegion
    {
        private readonly RegionType _type;
        private readonly double _left;
        private readonly double _top;
        private readonly double _width;
        private readonly double _height;

        /// <summary>
        /// The size is not checked here. The builder is what rejects a negative width or height, so
        /// constructing directly can store one.
        /// </summary>
        public _RectangleRegion(double left, double top, double width, double height)
        {
            this._type = RegionType.RectangleRegion;
            this._left = left;
            this._top = top;
            this._width = width;
            this._height = height;
        }

        #region properties

        public RegionType type => this._type;

        public double left => this._left;

        public double top => this._top;

        public double width => this._width;

        public double height => this._height;

        #endregion

        #region equality

        /// <summary>
        /// Doubles are compared exactly, so a rectangle with a NaN field equals only itself,
        /// through the same-instance check above the field test.
        /// </summary>
        public bool equalsWith(IRegion? other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            if (other is IRectangleRegion otherRegion)
            {
                return
                    this.left == otherRegion.left &&
                    this.top == otherRegion.top &&
                    this.type == otherRegion.type &&
                    this.width == otherRegion.width &&
                    this.height == otherRegion.height;
            }

            return false;
        }

        #endregion

        #region contains

        public bool _contains(double x, double y)
        {
            return _GeometricUtility._pointInRectangle(_left, _top, _width, _height, x, y);
        }

        #endregion
    }
}
