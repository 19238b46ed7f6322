/*
 * Immutable axis-aligned rectangle region given by left, top, width and height. Hit testing passes
 * these four values and the point to _GeometricUtility._pointInRectangle. equalsWith matches
 * another IRectangleRegion on the four values alone, using exact double comparison.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    ///矩形图形
    public class _RectangleRegion : IRectangleRegion
    {
        private readonly RegionType _type;
        /// <summary>
        /// The fields below are copied from the constructor arguments and never change, so hit
        /// tests and equality always use the values the region was built with.
        /// </summary>
        private readonly double _left;
        private readonly double _top;
        private readonly double _width;
        private readonly double _height;
        /// <summary>
        /// No range check happens here; RegionBuilder is what rejects negative width or height
        /// before calling this.
        /// </summary>
        public _RectangleRegion(double left, double top, double width, double height)
        {
            this._type = RegionType.rectangle;
            this._left = left;
            this._top = top;
            this._width = width;
            this._height = height;
        }

        public RegionType type
        {
            get
            {
                return this._type;
            }
        }

        public bool _contains(IPoint point)
        {
            return _GeometricUtility._pointInRectangle(this.left, this.top, this.width, this.height, point.x, point.y);
        }

        public double left
        {
            get
            {
                return this._left;
            }
        }

        public double top
        {
            get
            {
                return this._top;
            }
        }

        public double width
        {
            get
            {
                return this._width;
            }
        }

        public double height
        {
            get
            {
                return this._height;
            }
        }

        /// <summary>
        /// Unlike the ellipse comparison, the type value is not compared here. Two rectangles with
        /// left 0, top 0, width 10 and height 5 are equal, while one with width 10.0001 is not.
        /// </summary>
        public bool equalsWith(IRegion other)
        {
            if (other == null)
            {
                return false;
            }
            else if (System.Object.ReferenceEquals(this, other))
            {
                return true;
            }
            else if (other is IRectangleRegion)
            {
                var rectangle = other as IRectangleRegion;

                return this.left == rectangle.left
                    && this.top == rectangle.top
                    && this.width == rectangle.width
                    && this.height == rectangle.height;
            }
            return false;
        }
    }
}
