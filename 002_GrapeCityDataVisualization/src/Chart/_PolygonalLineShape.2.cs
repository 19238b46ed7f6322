/*
 * Holds a shape described by a center, a radius, a list of angles and a stroke width, and takes no
 * part in hit testing, since _contains and _intersectsWith always return false. Equality compares
 * the angle list by reference. Clone passes the same list to the new instance, so a clone compares
 * equal to its source and shares its angles with it.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonalLineShape : _BaseShape, IPolygonalLineShape
    {
        private readonly IPoint _center;
        private readonly double _radius;
        /// <summary>
        /// Stores the caller's list itself, not a copy, so changes made through angles are seen by
        /// every instance that shares it.
        /// </summary>
        private readonly List<double> _angles;
        private readonly double _strokeWidth;

        public IPoint center
        {
            get
            {
                return this._center;
            }
        }

        public double radius
        {
            get
            {
                return this._radius;
            }
        }

        public List<double> angles
        {
            get
            {
                return this._angles;
            }
        }

        /// <summary>
        /// Kept for the deprecated name, and returns the same value as strokeWidth.
        /// </summary>
        [Obsolete("The \"IPolygonalLineShape.width\" has been deprecated; please use \"strokeWidth\" instead.")]
        public double width
        {
            get
            {
                return this._strokeWidth;
            }
        }

        public double strokeWidth
        {
            get
            {
                return this._strokeWidth;
            }
        }

        public _PolygonalLineShape(IPoint center, double radius, List<double> angles, double strokeWidth)
        {
            this._center = center;
            {
                this._strokeWidth = strokeWidth;
                this._radius = radius;
                this._angles = angles;
            }
        }

        /// <summary>
        /// Always false, so no point ever hits this shape.
        /// </summary>
        public override bool _contains(IPoint point)
        {
            return false;
        }

        /// <summary>
        /// Always false, so no other shape is ever reported as overlapping this one.
        /// </summary>
        public override bool _intersectsWith(IShape other)
        {
            return false;
        }

        public override string type
        {
            get
            {
                return dt.j("it", 58430);
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == dt.j("it", 60224))
            {
                return this;
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// Null gives false and the same instance gives true; otherwise every field must match,
        /// with the angle lists compared by reference, so separate lists holding the same values do
        /// not match.
        /// </summary>
        public override bool equalsWith(IShape other)
        {
            {
                _PolygonalLineShape polygonalLine = default;

                if ((other == null ? 0 : 1) == 0)
                {
                    return false;
                }

                if (other == this)
                {
                    return true;
                }

                if (other is _PolygonalLineShape)
                {
                    polygonalLine = other as _PolygonalLineShape;
                    if (polygonalLine.center.equalsWith(center) && polygonalLine.radius == radius && polygonalLine.angles == angles && polygonalLine.strokeWidth == strokeWidth)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public override IShape clone()
        {
            return new _PolygonalLineShape(center, radius, angles, strokeWidth);
        }
    }
}
