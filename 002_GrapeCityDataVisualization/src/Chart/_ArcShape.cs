/*
 * Describes an elliptical arc by its center, two radii, stroke width, start angle and sweep angle,
 * all fixed at construction and exposed through read-only properties. Hit testing never succeeds,
 * because both _contains and _intersectsWith return false. The shape answers "IStrokeShape" with
 * itself and leaves other interface names to _BaseShape. It compares with other shapes by exact
 * field values and clones into a new arc holding the same values.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ArcShape : _BaseShape, IArcShape
    {
        private readonly IPoint _center;
        private readonly double _xRadius;
        private readonly double _yRadius;
        private readonly double _strokeWidth;
        private readonly double _startAngle;
        private readonly double _sweepAngle;

        public IPoint center
        {
            get
            {
                return _center;
            }
        }

        public double xRadius
        {
            get
            {
                return _xRadius;
            }
        }

        public double yRadius
        {
            get
            {
                return _yRadius;
            }
        }

        /// <summary>
        /// Returns only the horizontal radius; yRadius plays no part in it.
        /// </summary>
        [Obsolete("The \"IArcShape.radius\" has been deprecated.")]
        public double radius
        {
            get
            {
                return _xRadius;
            }
        }

        /// <summary>
        /// Gives the same value as strokeWidth.
        /// </summary>
        [Obsolete("The \"IArcShape.width\" has been deprecated; please use \"strokeWidth\" instead.")]
        public double width
        {
            get
            {
                return _strokeWidth;
            }
        }

        public double strokeWidth
        {
            get
            {
                return _strokeWidth;
            }
        }

        public double startAngle
        {
            get
            {
                return _startAngle;
            }
        }

        public double sweepAngle
        {
            get
            {
                return _sweepAngle;
            }
        }

        public _ArcShape(
            IPoint center,
            double xRadius,
            double yRadius,
            double strokeWidth,
            double startAngle,
            double sweepAngle
            )
        {
            _center = center;
            _xRadius = xRadius;
            _yRadius = yRadius;
            _strokeWidth = strokeWidth;
            _startAngle = startAngle;
            _sweepAngle = sweepAngle;
        }

        public override bool _contains(IPoint point)
        {
            return false;
        }

        public override bool _intersectsWith(IShape other)
        {
            return false;
        }

        /// <summary>
        /// "arc".
        /// </summary>
        public override string type
        {
            get { return "arc"; }
        }

        /// <summary>
        /// Only "IStrokeShape" is added here. "IShape" and "IShapeBehavior" resolve through the
        /// base, which returns null for any other name.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IStrokeShape")
            {
                return this;
            }

            return base.queryInterface(name);
        }

        public override bool equalsWith(IShape other)
        {
            if (other == null)
            {
                return false;
            }

            // A reference-equality shortcut taken before the field-by-field comparison.
            if (this == other)
            {
                return true;
            }

            // Only another _ArcShape can match, even when a shape of another type has the same
            // geometry. Doubles are compared with ==, so values that differ by rounding error
            // count as unequal, and the center is compared through its own equalsWith.
            if (other is _ArcShape)
            {
                var shape = other as _ArcShape;
                return shape.center.equalsWith(center) &&
                    shape.xRadius == xRadius &&
                    shape.yRadius == yRadius &&
                    shape.startAngle == startAngle &&
                    shape.strokeWidth == strokeWidth &&
                    shape.sweepAngle == sweepAngle;
            }

            return false;
        }

        /// <summary>
        /// The clone receives the same center object reference rather than a copy of the point; the
        /// numeric fields are copied by value.
        /// </summary>
        public override IShape clone()
        {
            return new _ArcShape(
                center,
                xRadius,
                yRadius,
                strokeWidth,
                startAngle,
                sweepAngle
                );
        }
    }
}
