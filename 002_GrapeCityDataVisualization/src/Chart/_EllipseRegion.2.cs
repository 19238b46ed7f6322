/*
 * Immutable ellipse region given by centre (cx, cy) and radii (rx, ry). Hit testing passes the
 * stored values and the point's coordinates to _GeometricUtility._pointInEllipse. equalsWith
 * treats another IEllipseRegion as equal when all four values and the region type match exactly.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    public class _EllipseRegion : IEllipseRegion
    {
        /// <summary>
        /// Always RegionType.ellipse; it is stored so equalsWith can compare it with the other
        /// region's type.
        /// </summary>
        private readonly RegionType _type;
        private readonly double _cx;
        private readonly double _cy;
        private readonly double _rx;
        private readonly double _ry;
        public _EllipseRegion(double cx, double cy, double rx, double ry)
        {
            this._type = RegionType.ellipse;
            this._cx = cx;
            this._cy = cy;
            this._rx = rx;
            this._ry = ry;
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
            return _GeometricUtility._pointInEllipse(this.cx, this.cy, this.rx, this.ry, point.x, point.y);
        }

        public double cx
        {
            get
            {
                return this._cx;
            }
        }

        public double cy
        {
            get
            {
                return this._cy;
            }
        }

        public double rx
        {
            get
            {
                return this._rx;
            }
        }

        public double ry
        {
            get
            {
                return this._ry;
            }
        }

        /// <summary>
        /// Equality uses exact double comparison, so an ellipse with a NaN value equals only
        /// itself, through the reference check, because NaN == NaN is false. A region of any other
        /// kind is never equal.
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
            else if (other is IEllipseRegion)
            {
                var ellipse = other as IEllipseRegion;

                // The type check matters when another class implements IEllipseRegion and reports
                // a different RegionType.
                return this.cx == ellipse.cx
                    && this.cy == ellipse.cy
                    && this.rx == ellipse.rx
                    && this.ry == ellipse.ry
                    && this.type == ellipse.type;
            }
            return false;
        }
    }
}
