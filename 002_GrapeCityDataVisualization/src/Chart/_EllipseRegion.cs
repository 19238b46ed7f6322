/*
 * Holds an immutable ellipse given by centre (cx, cy) and radii (rx, ry), and reports its kind as
 * EllipseRegion. It compares itself field by field with other ellipse regions and answers point
 * containment by passing its stored values to the shared geometric helper.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _EllipseRegion : IEllipseRegion
    {
        private readonly RegionType _type;
        private readonly double _cx;
        private readonly double _cy;
        private readonly double _rx;
        private readonly double _ry;

        public _EllipseRegion(double cx, double cy, double rx, double ry)
        {
            this._type = RegionType.EllipseRegion;
            this._cx = cx;
            this._cy = cy;
            this._rx = rx;
            this._ry = ry;
        }

        #region properties

        public RegionType type => this._type;

        public double cx => this._cx;

        public double cy => this._cy;

        public double rx => this._rx;

        public double ry => this._ry;

        #endregion

        #region equality

        /// <summary>
        /// The same-instance check runs before the field comparison, so an ellipse holding NaN
        /// still equals itself even though NaN == NaN is false. Otherwise every double must match
        /// exactly, and type is compared too in case another IEllipseRegion reports a different
        /// kind.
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

            if (other is IEllipseRegion otherRegion)
            {
                return
                    this.cx == otherRegion.cx &&
                    this.cy == otherRegion.cy &&
                    this.type == otherRegion.type &&
                    this.rx == otherRegion.rx &&
                    this.ry == otherRegion.ry;
            }

            return false;
        }

        #endregion

        #region contains

        public bool _contains(double x, double y)
        {
            return _GeometricUtility._pointInEllipse(_cx, _cy, _rx, _ry, x, y);
        }

        #endregion
    }
}
