/*
 * Holds the geometry of a polyline described by a center, a radius, a list of angles and a stroke
 * width, and takes no part in hit testing: _intersectsWith and _contains return false for any
 * input. The obsolete width property returns the same value as strokeWidth. Equality and cloning
 * work on the stored values as given.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _PolygonalLineShape : _BaseShape, IPolygonalLineShape
    {
        private readonly IPoint _center;
        private readonly double _radius;
        /// <summary>
        /// The constructor stores the caller's list reference itself, so later changes to that list
        /// appear through angles.
        /// </summary>
        private readonly List<double> _angles;
        private readonly double _strokeWidth;
        public IPoint center => this._center;

        public double radius => this._radius;

        public List<double> angles => this._angles;

        [System.Obsolete("The \"IPolygonalLineShape.width\" has been deprecated; please use \"strokeWidth\" instead.")]
        public double width => this._strokeWidth;

        public double strokeWidth => this._strokeWidth;

        public _PolygonalLineShape(IPoint center, double radius, List<double> angles, double strokeWidth)
        {
            this._center = center;
            this._radius = radius;
            this._angles = angles;
            this._strokeWidth = strokeWidth;
        }

        public override bool _intersectsWith(IShape other) => false;

        /// <summary>
        /// Returns the shape's class name
        /// </summary>
        public override string type => "PolygonalLineShape";

        /// <summary>
        /// query interface by name
        /// </summary>
        public override IQueryInterface queryInterface(string name) => name == "IPolygonalLineShape" ? this : base.queryInterface(name);

        /// <summary>
        /// Returns whether two shapes are equal
        /// </summary>
        public override bool equalsWith(IShape other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            if (other is _PolygonalLineShape o)
            {
                // Angles are compared with == on List<double>, which tests reference identity, so
                // only shapes sharing one list object can be equal; centers use equalsWith and the
                // numbers exact equality.
                return (o.center.equalsWith(this.center)
                    && o.angles == this.angles && o.radius == this.radius && o.strokeWidth == this.strokeWidth);
            }

            return false;
        }

        /// <summary>
        /// The copy shares this center and the same angle list rather than cloning them.
        /// </summary>
        public override IShape clone() => new _PolygonalLineShape(this.center, this.radius, this.angles, this.strokeWidth);

        public override bool _contains(IPoint point) => false;
    }
}
