/*
 * Static 2D geometry helpers for charts: segment and line intersection, direction angles,
 * point-to-line, point-to-segment and point-to-point distances, nearest and farthest point search,
 * hit-test padding, and bridges that reach shape capabilities through queryInterface by name.
 * Nearest and farthest search compare squared distances to avoid square roots, and the shape
 * bridges return null or false whenever a shape or point is null or the shape lacks the requested
 * interface.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ShapeUtil
    {
        public const double PRECISION = 1e-8;

        /// <summary>
        /// Rejects early when the bounding boxes are apart, then uses cross products to check that
        /// c and d lie on opposite sides of line ab and that a and b lie on opposite sides of line
        /// cd.
        /// </summary>
        public static bool segmentsIntersect(IPoint a, IPoint b, IPoint c, IPoint d)
        {
            if (GrapeCity.DataVisualization.TypeScript.Math.max(a.x, b.x) < GrapeCity.DataVisualization.TypeScript.Math.min(c.x, d.x))
            {
                return false;
            }
            if (GrapeCity.DataVisualization.TypeScript.Math.max(c.y, d.y) < GrapeCity.DataVisualization.TypeScript.Math.min(a.y, b.y))
            {
                return false;
            }
            if (GrapeCity.DataVisualization.TypeScript.Math.max(c.x, d.x) < GrapeCity.DataVisualization.TypeScript.Math.min(a.x, b.x))
            {
                return false;
            }
            if (GrapeCity.DataVisualization.TypeScript.Math.max(a.y, b.y) < GrapeCity.DataVisualization.TypeScript.Math.min(c.y, d.y))
            {
                return false;
            }
            double z = (c.x - a.x) * (b.y - a.y) - (b.x - a.x) * (c.y - a.y);
            double w = (d.x - a.x) * (b.y - a.y) - (b.x - a.x) * (d.y - a.y);
            double y = (a.x - c.x) * (d.y - c.y) - (d.x - c.x) * (a.y - c.y);
            double x = (b.x - c.x) * (d.y - c.y) - (d.x - c.x) * (b.y - c.y);
            // Zero products count, so touching counts as intersecting: (0,0)-(2,0) and (2,0)-(2,2)
            // meet at an endpoint, giving z = 0 and x = 0, and return true.
            if (z * w <= 0 && y * x <= 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the crossing point of segments ab and cd, or null when they are parallel or when
        /// one segment's endpoints are not strictly on opposite sides of the other's line, so a
        /// shared endpoint gives null.
        /// </summary>
        public static IPoint getSegmentsIntersection(IPoint a, IPoint b, IPoint c, IPoint d)
        {
            double t1 = b.y - a.y;
            double t2 = a.x - b.x;
            double t4 = d.y - c.y;
            double t5 = c.x - d.x;
            double t7_ = t1 * t5 - t2 * t4;
            if (t7_ == 0)
            {
                return null;
            }
            double t6_ = t4 * c.x + t5 * c.y;
            double sideA = t4 * a.x + t5 * a.y - t6_;
            double sideB = t4 * b.x + t5 * b.y - t6_;
            if (sideA * sideB >= 0)
            {
                return null;
            }
            double t3_ = t1 * a.x + t2 * a.y;
            double sideC = t1 * c.x + t2 * c.y - t3_;
            double sideD = t1 * d.x + t2 * d.y - t3_;
            if (sideC * sideD >= 0)
            {
                return null;
            }
            // For a=(0,0), b=(2,2), c=(0,2), d=(2,0): t7_ = -8, sideA = 4, ratio = -0.5, the
            // offsets are (1, 1), giving the point (1, 1).
            double ratio = sideA / t7_;
            double offsetX = ratio * t2;
            double offsetY = -ratio * t1;
            return DrawingFactory.buildPoint(a.x + offsetX, a.y + offsetY);
        }
        /// <summary>
        /// Intersects the infinite lines through ab and cd, so the point may lie outside both
        /// segments; parallel or coincident lines give div = 0 and null.
        /// </summary>
        public static IPoint getLinesIntersection(IPoint a, IPoint b, IPoint c, IPoint d)
        {
            double div = (b.y - a.y) * (d.x - c.x) - (a.x - b.x) * (c.y - d.y);
            if (div == 0)
            {
                return null;
            }
            double x11 = ((b.x - a.x) * (d.x - c.x) * (c.y - a.y) + (b.y - a.y) * (d.x - c.x) * a.x - (d.y - c.y) * (b.x - a.x) * c.x) / div;
            double x12 = -((b.y - a.y) * (d.y - c.y) * (c.x - a.x) + (b.x - a.x) * (d.y - c.y) * a.y - (d.x - c.x) * (b.y - a.y) * c.y) / div;
            return DrawingFactory.buildPoint(x11, x12);
        }

        /// <summary>
        /// acos yields only [0, π]; when the cross product with the horizontal vector is positive
        /// the angle becomes _Utility._PI2 minus it, so directions on either side of the horizontal
        /// get distinct angles.
        /// </summary>
        public static double sweep(IPoint A, IPoint B)
        {
            IVector2d a = _Vector2dFactory._buildVectorByTwoPoints(A.x, A.y, B.x, B.y);
            IVector2d o = _Vector2dFactory._buildHorizontalVector();
            double r = GrapeCity.DataVisualization.TypeScript.Math.acos(a._dot(o) / a._magnitude());
            if (a._cross(o) > 0)
            {
                r = _Utility._PI2 - r;
            }
            return r;
        }

        /// <summary>
        /// Distance to the infinite line through a and b: the magnitude of the cross product of a→b
        /// and a→p, divided by the length of a→b.
        /// </summary>
        public static double DisPointToLine(IPoint p, IPoint a, IPoint b)
        {
            IVector2d A = _Vector2dFactory._buildVectorByTwoPoints(a.x, a.y, b.x, b.y);
            IVector2d S = _Vector2dFactory._buildVectorByTwoPoints(a.x, a.y, p.x, p.y);
            return GrapeCity.DataVisualization.TypeScript.Math.abs(A._cross(S)) / A._magnitude();
        }
        /// <summary>
        /// Projects p onto ab: a non-positive dot product means a is nearest, one at least the
        /// squared length means b is nearest, otherwise the foot of the perpendicular is. For
        /// a=(0,0), b=(4,0), p=(2,3): dot = 8, squared length 16, ratio 0.5, projection (2,0),
        /// distance 3.
        /// </summary>
        public static double DisPointToSegement(IPoint p, IPoint a, IPoint b)
        {
            double x1 = a.x, y1 = a.y, x2 = b.x, y2 = b.y;
            double dot = (x2 - x1) * (p.x - x1) + (y2 - y1) * (p.y - y1);
            // When a equals b the dot product is 0, so this branch returns before the zero length
            // is ever divided by.
            if (dot <= 0)
            {
                return GrapeCity.DataVisualization.TypeScript.Math.sqrt((p.x - x1) * (p.x - x1) + (p.y - y1) * (p.y - y1));
            }
            double lengthSquare = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
            if (dot >= lengthSquare)
            {
                return GrapeCity.DataVisualization.TypeScript.Math.sqrt((p.x - x2) * (p.x - x2) + (p.y - y2) * (p.y - y2));
            }
            double ratio = dot / lengthSquare;
            double projX = x1 + (x2 - x1) * ratio;
            double projY = y1 + (y2 - y1) * ratio;
            return GrapeCity.DataVisualization.TypeScript.Math.sqrt((p.x - projX) * (p.x - projX) + (projY - p.y) * (projY - p.y));
        }

        public static double DisPointToPoint(IPoint a, IPoint b)
        {
            return GrapeCity.DataVisualization.TypeScript.Math.sqrt(GrapeCity.DataVisualization.TypeScript.Math.pow(b.x - a.x, 2) + GrapeCity.DataVisualization.TypeScript.Math.pow(b.y - a.y, 2));
        }

        public static double DisPointToPointSquare(IPoint a, IPoint b)
        {
            return GrapeCity.DataVisualization.TypeScript.Math.pow(b.x - a.x, 2) + GrapeCity.DataVisualization.TypeScript.Math.pow(b.y - a.y, 2);
        }

        public static IPoint endPoint(IPoint start, IVector2d direction, double distance)
        {
            IVector2d v = direction._scalar(distance / direction._magnitude());
            return DrawingFactory.buildPoint(v._x + start.x, v._y + start.y);
        }
        /// <summary>
        /// Starting at double.MinValue makes the first item win; the strict comparison keeps the
        /// earliest of equally far points, and an empty list returns null.
        /// </summary>
        public static IPoint farthestPoint(IPoint from, List<IPoint> to)
        {
            double min;
            double squareDistance = min = double.MinValue;
            IPoint res = null;
            foreach (IPoint item in to)
            {
                squareDistance = _ShapeUtil.DisPointToPointSquare(from, item);
                if (squareDistance > min)
                {
                    min = squareDistance;
                    res = item;
                }
            }
            return res;
        }
        /// <summary>
        /// Mirrors farthestPoint: the earliest point wins ties and an empty list gives null.
        /// </summary>
        public static IPoint nearestPoint(IPoint from, List<IPoint> to)
        {
            double max;
            double squareDistance = max = double.MaxValue;
            IPoint res = null;
            foreach (IPoint item in to)
            {
                squareDistance = _ShapeUtil.DisPointToPointSquare(from, item);
                if (squareDistance < max)
                {
                    max = squareDistance;
                    res = item;
                }
            }
            return res;
        }

        /// <summary>
        /// A missing width is treated as 1, so widths below 3 get a fixed padding of 4 and wider
        /// strokes get half their width, for example 10 gives 5.
        /// </summary>
        public static double _getAppropriateHitestPaddingBy(double? strokeWidth)
        {
            if (!strokeWidth.HasValue)
            {
                strokeWidth = (1);
            }
            return strokeWidth.Value < 3 ? 4 : (strokeWidth.Value / 2);
        }

        /// <summary>
        /// Null when the shape is null or its queryInterface returns null for IShapePointsAccesser.
        /// </summary>
        public static List<IPoint> _getShapePoints(IShape shape)
        {
            object input;
            if (shape != null && (input = ((object)shape.queryInterface("IShapePointsAccesser"))) != null)
            {
                return ((IShapePointsAccesser)input)._getPoints();
            }
            return null;
        }

        public static bool _shapeContainsPoint(IShape shape, IPoint point)
        {
            object input;
            if (shape != null && point != null && (input = ((object)shape.queryInterface("IShapeBehavior"))) != null)
            {
                return ((IShapeBehavior)input)._contains(point);
            }
            return false;
        }

        public static bool _shapeStrokeContainsPoint(IShape shape, IPoint point)
        {
            object input;
            if (shape != null && point != null && (input = ((object)shape.queryInterface("IShapeBehavior"))) != null)
            {
                return ((IShapeBehavior)input)._containsInStroke(point);
            }
            return false;
        }

        /// <summary>
        /// Only a's IShapeBehavior is consulted; b is handed over whole, so b need not expose the
        /// interface.
        /// </summary>
        public static bool _whetherIntersect(IShape a, IShape b)
        {
            object input;
            if (a != null && b != null && (input = ((object)a.queryInterface("IShapeBehavior"))) != null)
            {
                return ((IShapeBehavior)input)._intersectsWith(b);
            }
            return false;
        }
    }
}
