/*
 * Computes the axis-aligned bounding rectangle of a path by walking its commands in order while
 * tracking the current pen point and the start of the current subpath. Move and line commands add
 * their end points. Cubic and quadratic curves add a box made of their end points and the interior
 * extrema found by solving the curve's derivative. Arcs are traced on an origin-centred circle of
 * the larger radius, and its start, end and crossed axis points are mapped through a matrix. The
 * two public methods differ only in where that arc matrix comes from: one takes the matrices from
 * a caller-supplied list in order, the other builds each one from the arc's radii, rotation and
 * center. The bounds grow through placePoint and rectangle unions, and cubic roots pass through
 * two static lists shared by every instance.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class _PathBoundRectangleBuilder : IPathBoundRectangleBuilder
    {
        /// <summary>
        /// Scratch buffer that solveTValues fills with the x-axis roots of a cubic's derivative. It
        /// is static, so every instance and call reuses it, and callers read only as many entries
        /// as the returned count, leaving whatever older values lie beyond it untouched.
        /// </summary>
        private static readonly List<double> TValues = new List<double>();
        /// <summary>
        /// Scratch buffer for the y-axis roots, filled and read the same way as TValues.
        /// </summary>
        private static readonly List<double> YValues = new List<double>();
        /// <summary>
        /// Shared instance; beyond the fixed epsilon, all its other state is the static root
        /// buffers.
        /// </summary>
        public static readonly IPathBoundRectangleBuilder _defaultPathBoundRectangleBuilder = new _PathBoundRectangleBuilder();

        /// <summary>
        /// Tolerance for isZero and isNotZero. Values within 1e-6 of zero count as zero, so a cubic
        /// whose derivative is nearly linear takes the linear branch instead of dividing by a tiny
        /// leading coefficient.
        /// </summary>
        private readonly double epsilon;

        public _PathBoundRectangleBuilder()
        {
            epsilon = 0.000001;
        }

        /// <summary>
        /// Walks the path the same way as _buildPathBoundRectangle, except that each Arc command
        /// takes the next matrix from matrixList with shift. The list must therefore hold one
        /// matrix per Arc command, in path order. A null entry skips that arc's bounds but still
        /// moves the current point to the arc's end. Returns null when no command placed a point,
        /// as for an empty path or one holding only Close commands.
        /// </summary>
        public IRectangle _buildPathBoundRectangleByMatrix(IPath path, List<IMatrix> matrixList)
        {
            double boundingBoxTop = 0;
            double boundingBoxHeight = 0;
            double boundingBoxWidth = 0;
            IRectangle curveBoundRectangle = null;
            double boundingBoxLeft = 0;
            double boundingBoxRight = 0;
            double boundingBoxBottom = 0;
            IRectangle boundingBoxRectangle = null;

            IRectangle pathBoundRectangle = null;
            // The pen starts at the origin, so a curve that comes before any MoveTo is measured
            // from (0, 0).
            var currentX = 0d;
            var currentY = 0d;
            // Start of the current subpath, restored by Close.
            var startX = 0d;
            var startY = 0d;
            foreach (IPathCommand pathCommand in path.commands)
            {
                if (pathCommand.type == PathCommandType.MoveTo)
                {
                    var moveTo = pathCommand as IMoveToPathCommand;
                    var x = moveTo.x;
                    var y = moveTo.y;
                    // A MoveTo counts as a point of the path even if nothing follows it, so it
                    // grows the box on its own.
                    pathBoundRectangle = placePoint(pathBoundRectangle, x, y);
                    currentX = startX = x;
                    currentY = startY = y;
                }
                else if (pathCommand.type == PathCommandType.LineTo)
                {
                    var lineTo = pathCommand as ILineToPathCommand;
                    var x = lineTo.x;
                    var y = lineTo.y;
                    // Only the end point is added, because the line's start is the current point,
                    // which the previous command already placed.
                    pathBoundRectangle = placePoint(pathBoundRectangle, x, y);
                    currentX = x;
                    currentY = y;
                }
                else if (pathCommand.type == PathCommandType.CurveTo)
                {
                    var curveTo = pathCommand as ICurveToPathCommand;
                    var cpx1 = curveTo.cpx1;
                    var cpy1 = curveTo.cpy1;
                    var cpx2 = curveTo.cpx2;
                    var cpy2 = curveTo.cpy2;
                    var x = curveTo.x;
                    var y = curveTo.y;
                    // Seeded with the extreme doubles so that, when the derivative has no root in
                    // [0, 1], these values never beat the end points below.
                    var curveMinX = double.MaxValue;
                    var curveMaxX = -double.MaxValue;
                    // Finds the t in [0, 1] where the x derivative is zero. For x values 0, 1, 1,
                    // 0 there is one root, t = 0.5, and solveYValue gives 0.75 there: the curve's
                    // furthest reach, even though the control points sit at 1.
                    var xRootCount = solveTValues(currentX, cpx1, cpx2, x, TValues);
                    for (var i = 0; i < xRootCount; i++)
                    {
                        var xyValue = solveYValue(currentX, cpx1, cpx2, x, TValues.@get(i));
                        curveMinX = Math.min(xyValue, curveMinX);
                        curveMaxX = Math.max(xyValue, curveMaxX);
                    }
                    var curveMinY = double.MaxValue;
                    var curveMaxY = -double.MaxValue;
                    var yRootCount = solveTValues(currentY, cpy1, cpy2, y, YValues);
                    for (var i = 0; i < yRootCount; i++)
                    {
                        var xyValue = solveYValue(currentY, cpy1, cpy2, y, YValues.@get(i));
                        curveMinY = Math.min(xyValue, curveMinY);
                        curveMaxY = Math.max(xyValue, curveMaxY);
                    }
                    // The curve's box spans its end points and any interior extrema. The control
                    // points are left out because the curve need not reach them.
                    boundingBoxLeft = Math.min(currentX, x, curveMinX);
                    boundingBoxBottom = Math.max(curveMaxY, currentY, y);
                    boundingBoxTop = Math.min(currentY, y, curveMinY);
                    boundingBoxRight = Math.max(curveMaxX, currentX, x);
                    boundingBoxRectangle = DrawingFactory.buildRectangle(boundingBoxLeft, boundingBoxTop, boundingBoxRight - boundingBoxLeft
                        , boundingBoxBottom - boundingBoxTop);
                    // The first shape that contributes becomes the box; later shapes are merged
                    // into it by union.
                    pathBoundRectangle = pathBoundRectangle != null ? _RectangleUtility._unionOfRectangles(boundingBoxRectangle, pathBoundRectangle) : boundingBoxRectangle;
                    currentX = x;
                    currentY = y;
                }
                else if (pathCommand.type == PathCommandType.QuadraticCurveTo)
                {
                    var quadraticCurveTo = pathCommand as IQuadraticCurveToPathCommand;
                    var cpx = quadraticCurveTo.cpx;
                    var cpy = quadraticCurveTo.cpy;
                    var x = quadraticCurveTo.x;
                    var y = quadraticCurveTo.y;
                    // Finds the t where the quadratic's derivative is zero, clamped to [0, 1] to
                    // stay on the segment. A clamped t evaluates to an end point, which cannot
                    // widen the box. For values 0, 10, 0 the root is t = 0.5 and the extremum is
                    // 5.
                    var tx = Math.max(Math.min(findExtrema(currentX, cpx, x), 1), 0);
                    var ty = Math.max(Math.min(findExtrema(currentY, cpy, y), 1), 0);
                    var extremumX = quadrateOfBezierCurve(currentX, cpx, x, tx);
                    var extremumY = quadrateOfBezierCurve(currentY, cpy, y, ty);
                    boundingBoxLeft = Math.min(currentX, x, extremumX);
                    boundingBoxTop = Math.min(currentY, y, extremumY);
                    boundingBoxWidth = Math.max(currentX, x, extremumX) - boundingBoxLeft;
                    boundingBoxHeight = Math.max(currentY, y, extremumY) - boundingBoxTop;
                    curveBoundRectangle = DrawingFactory.buildRectangle(boundingBoxLeft, boundingBoxTop, boundingBoxWidth, boundingBoxHeight);
                    pathBoundRectangle = pathBoundRectangle != null ? _RectangleUtility._unionOfRectangles(curveBoundRectangle, pathBoundRectangle) : curveBoundRectangle;
                    currentX = x;
                    currentY = y;
                }
                else if (pathCommand.type == PathCommandType.Arc)
                {
                    var ellipticalArcTo = pathCommand as IArcPathCommand;
                    // shift uses up one matrix per Arc command even when that matrix is null, so
                    // later arcs stay paired with their own matrices.
                    var matrix = matrixList.shift();
                    if (matrix != null)
                    {
                        // Converts the end-point form of the arc into center form: radii, start
                        // angle, sweep and direction.
                        var temp = _PathCommandUtility._toCanvasArcPathCommand(ellipticalArcTo, currentX, currentY);
                        var crx = temp.rx;
                        var cry = temp.ry;
                        // The arc is traced on a circle of the larger radius, which the matrix
                        // then carries into place.
                        var cr = crx > cry ? crx : cry;
                        var cruved = temp.counterclockwise == 1 ? false : true;
                        var cstartAngle = temp.startAngle;
                        var cendAngle = temp.startAngle + temp.sweepAngle;
                        if (!double.IsNaN(cr) && !double.IsNaN(cstartAngle) && !double.IsNaN(cendAngle))
                        {
                            // For a counterclockwise arc the two angles are swapped, so
                            // placePointsOnArc always sweeps from its start angle toward its end
                            // angle in the same direction.
                            if (!cruved)
                            {
                                var tmp = cstartAngle;
                                cstartAngle = cendAngle;
                                cendAngle = tmp;
                            }

                            pathBoundRectangle = placePointsOnArc(cr, cstartAngle, cendAngle, matrix, pathBoundRectangle);
                        }
                    }

                    // Whether or not the arc added bounds, the current point moves to its end, so
                    // the next command starts there.
                    currentX = (double) _PathCommandUtility._getCommandEndPointXCoordinate(ellipticalArcTo);
                    currentY = (double) _PathCommandUtility._getCommandEndPointYCoordinate(ellipticalArcTo);
                }
                else if (pathCommand.type == PathCommandType.Close)
                {
                    // Close returns the pen to the subpath start. The closing segment adds no
                    // point, because both of its ends are already in the box.
                    currentX = startX;
                    currentY = startY;
                }
            }

            return pathBoundRectangle;
        }

        /// <summary>
        /// Bounds a path on its own, building each Arc's matrix from the command itself rather than
        /// taking it from a list. All other commands are handled exactly as in
        /// _buildPathBoundRectangleByMatrix. Returns null when no command placed a point.
        /// </summary>
        public IRectangle _buildPathBoundRectangle(IPath path)
        {
            double boundingBoxLeft = 0;
            double boundingBoxRight = 0;
            double boundingBoxBottom = 0;
            IRectangle boundingBoxRectangle = null;
            double boundingBoxTop = 0;
            double boundingBoxHeight = 0;
            double boundingBoxWidth = 0;
            IRectangle curveBoundRectangle = null;

            IRectangle pathBoundRectangle = null;
            var currentX = 0d;
            var currentY = 0d;
            var startX = 0d;
            var startY = 0d;
            foreach (IPathCommand pathCommand in path.commands)
            {
                if (pathCommand.type == PathCommandType.MoveTo)
                {
                    var moveTo = pathCommand as IMoveToPathCommand;
                    var x = moveTo.x;
                    var y = moveTo.y;
                    pathBoundRectangle = placePoint(pathBoundRectangle, x, y);
                    currentX = startX = x;
                    currentY = startY = y;
                }
                else if (pathCommand.type == PathCommandType.LineTo)
                {
                    var lineTo = pathCommand as ILineToPathCommand;
                    var x = lineTo.x;
                    var y = lineTo.y;
                    pathBoundRectangle = placePoint(pathBoundRectangle, x, y);
                    currentX = x;
                    currentY = y;
                }
                else if (pathCommand.type == PathCommandType.CurveTo)
                {
                    var curveTo = pathCommand as ICurveToPathCommand;
                    var cpx1 = curveTo.cpx1;
                    var cpy1 = curveTo.cpy1;
                    var cpx2 = curveTo.cpx2;
                    var cpy2 = curveTo.cpy2;
                    var x = curveTo.x;
                    var y = curveTo.y;
                    var curveMinX = double.MaxValue;
                    var curveMaxX = -double.MaxValue;
                    var xRootCount = solveTValues(currentX, cpx1, cpx2, x, TValues);
                    for (var i = 0; i < xRootCount; i++)
                    {
                        var xyValue = solveYValue(currentX, cpx1, cpx2, x, TValues.@get(i));
                        curveMinX = Math.min(xyValue, curveMinX);
                        curveMaxX = Math.max(xyValue, curveMaxX);
                    }
                    var curveMinY = double.MaxValue;
                    var curveMaxY = -double.MaxValue;
                    var yRootCount = solveTValues(currentY, cpy1, cpy2, y, YValues);
                    for (var i = 0; i < yRootCount; i++)
                    {
                        var xyValue = solveYValue(currentY, cpy1, cpy2, y, YValues.@get(i));
                        curveMinY = Math.min(xyValue, curveMinY);
                        curveMaxY = Math.max(xyValue, curveMaxY);
                    }
                    boundingBoxLeft = Math.min(currentX, x, curveMinX);
                    boundingBoxBottom = Math.max(curveMaxY, currentY, y);
                    boundingBoxTop = Math.min(currentY, y, curveMinY);
                    boundingBoxRight = Math.max(curveMaxX, currentX, x);
                    boundingBoxRectangle = DrawingFactory.buildRectangle(boundingBoxLeft, boundingBoxTop, boundingBoxRight - boundingBoxLeft
                        , boundingBoxBottom - boundingBoxTop);
                    pathBoundRectangle = pathBoundRectangle != null ? _RectangleUtility._unionOfRectangles(boundingBoxRectangle, pathBoundRectangle) : boundingBoxRectangle;
                    currentX = x;
                    currentY = y;
                }
                else if (pathCommand.type == PathCommandType.QuadraticCurveTo)
                {
                    var quadraticCurveTo = pathCommand as IQuadraticCurveToPathCommand;
                    var cpx = quadraticCurveTo.cpx;
                    var cpy = quadraticCurveTo.cpy;
                    var x = quadraticCurveTo.x;
                    var y = quadraticCurveTo.y;
                    var tx = Math.max(Math.min(findExtrema(currentX, cpx, x), 1), 0);
                    var ty = Math.max(Math.min(findExtrema(currentY, cpy, y), 1), 0);
                    var extremumX = quadrateOfBezierCurve(currentX, cpx, x, tx);
                    var extremumY = quadrateOfBezierCurve(currentY, cpy, y, ty);
                    boundingBoxLeft = Math.min(currentX, x, extremumX);
                    boundingBoxTop = Math.min(currentY, y, extremumY);
                    boundingBoxWidth = Math.max(currentX, x, extremumX) - boundingBoxLeft;
                    boundingBoxHeight = Math.max(currentY, y, extremumY) - boundingBoxTop;
                    curveBoundRectangle = DrawingFactory.buildRectangle(boundingBoxLeft, boundingBoxTop, boundingBoxWidth, boundingBoxHeight);
                    pathBoundRectangle = pathBoundRectangle != null ? _RectangleUtility._unionOfRectangles(curveBoundRectangle, pathBoundRectangle) : curveBoundRectangle;
                    currentX = x;
                    currentY = y;
                }
                else if (pathCommand.type == PathCommandType.Arc)
                {
                    var ellipticalArcTo = pathCommand as IArcPathCommand;
                    var rotation = ellipticalArcTo.rotation;
                    var rx = ellipticalArcTo.rx;
                    var ry = ellipticalArcTo.ry;
                    // These factors shrink the circle of radius cr = max(rx, ry) along its shorter
                    // axis. For rx = 4 and ry = 2, scaleX is 1, scaleY is 0.5 and cr is 4, which
                    // gives a 4 by 2 ellipse. With equal radii both factors are 1.
                    var scaleX = rx < ry ? rx / ry : 1;
                    var scaleY = rx > ry ? ry / rx : 1;
                    // Here only the center, angles and direction are taken from the converted arc;
                    // the radii come straight from the command.
                    var temp = _PathCommandUtility._toCanvasArcPathCommand(ellipticalArcTo, currentX, currentY);
                    var cr = rx > ry ? rx : ry;
                    var cruved = temp.counterclockwise == 1 ? false : true;
                    var cstartAngle = temp.startAngle;
                    var cendAngle = temp.startAngle + temp.sweepAngle;
                    // A NaN in the scale, rotation or center skips the arc's bounds, leaving only
                    // the end-point update below.
                    if (!double.IsNaN(scaleX) && !double.IsNaN(scaleY) && !double.IsNaN(rotation) && !double.IsNaN(temp.cx) && !double.IsNaN(temp.cy))
                    {
                        // placePointsOnArc works on a circle centred at the origin; this matrix
                        // carries its points to the arc's size, rotation and center.
                        var matrix = new Matrix(null);
                        matrix.scale(scaleX, scaleY);
                        matrix.rotate(rotation, null);
                        matrix.translate(temp.cx, temp.cy);
                        if (!double.IsNaN(cr) && !double.IsNaN(cstartAngle) && !double.IsNaN(cendAngle))
                        {
                            if (!cruved)
                            {
                                var tmp = cstartAngle;
                                cstartAngle = cendAngle;
                                cendAngle = tmp;
                            }

                            pathBoundRectangle = placePointsOnArc(cr, cstartAngle, cendAngle, matrix, pathBoundRectangle);
                        }
                    }

                    currentX = (double) _PathCommandUtility._getCommandEndPointXCoordinate(ellipticalArcTo);
                    currentY = (double) _PathCommandUtility._getCommandEndPointYCoordinate(ellipticalArcTo);
                }
                else if (pathCommand.type == PathCommandType.Close)
                {
                    currentX = startX;
                    currentY = startY;
                }
            }

            return pathBoundRectangle;
        }

        /// <summary>
        /// Grows boundingRectangle in place to cover (x, y) and returns it; given null, it returns
        /// a zero-size rectangle at the point. The rectangle passed in is changed, so anything else
        /// holding it sees the growth. For left 0 and width 10, x = -5 gives left -5 and width 15,
        /// and x = 12 gives width 12.
        /// </summary>
        private IRectangle placePoint(IRectangle boundingRectangle, double x, double y)
        {
            if (boundingRectangle == null)
            {
                return DrawingFactory.buildRectangle(x, y, 0, 0);
            }

            double previousRight, previousBottom;
            if (x < boundingRectangle.left)
            {
                // The old right edge is read before left moves, so the new width reaches back to
                // it and the right edge stays where it was.
                previousRight = boundingRectangle.right;
                boundingRectangle.left = x;
                boundingRectangle.width = previousRight - x;
            }
            else if (x > boundingRectangle.right)
            {
                boundingRectangle.width += x - boundingRectangle.right;
            }

            if (y < boundingRectangle.top)
            {
                // Same ordering as for x: the old bottom is read before top moves.
                previousBottom = boundingRectangle.bottom;
                boundingRectangle.top = y;
                boundingRectangle.height = previousBottom - y;
            }
            else if (y > boundingRectangle.bottom)
            {
                boundingRectangle.height += y - boundingRectangle.bottom;
            }

            return boundingRectangle;
        }

        /// <summary>
        /// For one axis of a cubic Bézier with values a, b, c and d, A, B and C are the
        /// coefficients of its derivative A t^2 + B t + C (divided by 3). Roots in [0, 1] are
        /// written to list starting at index 0, and their count is returned. A near-zero A falls
        /// back to the linear equation; with B near zero as well, the derivative is constant and
        /// has no root.
        /// </summary>
        private double solveTValues(double a, double b, double c, double d, List<double> list)
        {
            var A = 9 * b + 3 * d - 3 * a - 9 * c;
            var B = 6 * a - 12 * b + 6 * c;
            var C = 3 * b - 3 * a;
            var listLength = 0d;
            double t1 = 0, t2 = 0, disc = 0;
            if (isZero(A))
            {
                if (isZero(B))
                {
                    return listLength;
                }

                t1 = -C / B;
                if (t1 >= 0 && t1 <= 1)
                {
                    _Utility._assignValueToArray(list, listLength++, t1, 2);
                }

                return listLength;
            }

            // The discriminant decides between two real roots and none. Roots outside [0, 1] lie
            // beyond the segment and are dropped.
            disc = B * B - 4 * A * C;
            if (isZero(disc))
            {
                _Utility._assignValueToArray(list, 0, -B / (2 * A), 2);
                return listLength;
            }

            if (disc > 0)
            {
                disc = Math.sqrt(disc);
                t1 = (-B + disc) / (2 * A);
                t2 = (-B - disc) / (2 * A);
                if (t1 >= 0 && t1 <= 1)
                {
                    _Utility._assignValueToArray(list, listLength++, t1, 2);
                }

                if (t2 >= 0 && t2 <= 1)
                {
                    _Utility._assignValueToArray(list, listLength++, t2, 2);
                }
            }

            return listLength;
        }

        /// <summary>
        /// Evaluates one axis of the cubic Bézier at t, (1-t)^3 a + 3(1-t)^2 t b + 3(1-t) t^2 c +
        /// t^3 d, with the common factors grouped.
        /// </summary>
        private double solveYValue(double a, double b, double c, double d, double t)
        {
            var mt = 1 - t;
            return mt * mt * (mt * a + 3 * t * b) + t * t * (t * d + 3 * mt * c);
        }

        /// <summary>
        /// True when a lies strictly inside (-epsilon, epsilon).
        /// </summary>
        private bool isZero(double a)
        {
            return a > -epsilon && a < epsilon;
        }

        /// <summary>
        /// Complement of isZero, except that a value exactly at plus or minus epsilon counts as
        /// neither zero nor not zero.
        /// </summary>
        private bool isNotZero(double a)
        {
            return a > epsilon || a < -epsilon;
        }

        /// <summary>
        /// Solves the quadratic Bézier's derivative, (b - a) + t(a - 2b + c) = 0, for t. When a + c
        /// - 2b is exactly zero, b is the midpoint of a and c, so there is no turning point. The
        /// 0.5 returned then evaluates to b, which lies inside the end points' box.
        /// </summary>
        private double findExtrema(double a, double b, double c)
        {
            var d = a + c - 2 * b;
            if (d == 0)
            {
                return 0.5;
            }

            return (a - b) / d;
        }

        /// <summary>
        /// Evaluates one axis of the quadratic Bézier at t: (1-t)^2 a + 2(1-t)t b + t^2 c.
        /// </summary>
        private double quadrateOfBezierCurve(double a, double b, double c, double t)
        {
            var q = 1 - t;
            return q * (q * a + 2 * t * b) + t * t * c;
        }

        /// <summary>
        /// Adds an arc's bounds using a circle of radius r centred at the origin, mapping points
        /// through matrix. The start and end points always go in. Each of the four axis points (r,
        /// 0), (0, r), (-r, 0) and (0, -r) goes in when the tests below find that the arc passes
        /// it. For start 0 and end π, the start (r, 0) falls in the first branch, the end lies at
        /// about (-r, 0), and only (0, r) is added besides the two ends.
        /// </summary>
        private IRectangle placePointsOnArc(double r, double startAngle, double endAngle, IMatrix matrix, IRectangle boundingBox)
        {
            var pointStart = DrawingFactory.buildPoint(r * Math.cos(startAngle), r * Math.sin(startAngle));
            var pointEnd = DrawingFactory.buildPoint(r * Math.cos(endAngle), r * Math.sin(endAngle));
            var positiveYPoint = DrawingFactory.buildPoint(0, r);
            var negativeXPoint = DrawingFactory.buildPoint(-r, 0);
            var negativeYPoint = DrawingFactory.buildPoint(0, -r);
            var positiveXPoint = DrawingFactory.buildPoint(r, 0);
            // All six candidates are transformed up front, although only some of them are placed.
            var transformedStart = matrix.transformPoint(pointStart.x, pointStart.y, null);
            var transformedEnd = matrix.transformPoint(pointEnd.x, pointEnd.y, null);
            var transformedPositiveY = matrix.transformPoint(positiveYPoint.x, positiveYPoint.y, null);
            var transformedNegativeX = matrix.transformPoint(negativeXPoint.x, negativeXPoint.y, null);
            var transformedNegativeY = matrix.transformPoint(negativeYPoint.x, negativeYPoint.y, null);
            var transformedPositiveX = matrix.transformPoint(positiveXPoint.x, positiveXPoint.y, null);
            boundingBox = placePoint(boundingBox, transformedStart.x, transformedStart.y);
            boundingBox = placePoint(boundingBox, transformedEnd.x, transformedEnd.y);

            // Branches split by the quadrant of the untransformed start point. The mix of strict
            // and non-strict tests puts every point other than the origin into exactly one branch.
            // When r is 0, no branch runs and only the start and end are placed.
            if (pointStart.x > 0 && pointStart.y >= 0)
            {
                if (pointEnd.x <= 0 || pointEnd.y < pointStart.y)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveY.x, transformedPositiveY.y);
                }

                if (pointEnd.y <= 0 || pointEnd.x > pointStart.x && pointEnd.y >= 0)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeX.x, transformedNegativeX.y);
                }

                if (pointEnd.x >= 0 && pointEnd.y <= 0 || pointEnd.x > pointStart.x && pointEnd.y >= 0)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeY.x, transformedNegativeY.y);
                }

                if (pointEnd.x > pointStart.x && pointEnd.y >= 0)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveX.x, transformedPositiveX.y);
                }
            }
            else if (pointStart.x <= 0 && pointStart.y > 0)
            {
                // Start in the x <= 0, y > 0 quadrant, between (0, r) and (-r, 0).
                if (pointEnd.x <= 0 && pointEnd.x > pointStart.x && pointEnd.y >= 0)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveY.x, transformedPositiveY.y);
                }

                if (pointEnd.y <= 0 || pointEnd.x > pointStart.x && pointEnd.y >= 0)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeX.x, transformedNegativeX.y);
                }

                if (pointEnd.x >= 0 || pointEnd.x > pointStart.x && pointEnd.y >= 0)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeY.x, transformedNegativeY.y);
                }

                if (pointEnd.x >= 0 && pointEnd.y >= 0 || pointEnd.x > pointStart.x && pointEnd.y >= 0)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveX.x, transformedPositiveX.y);
                }
            }
            else if (pointStart.x < 0 && pointStart.y <= 0)
            {
                // Start in the x < 0, y <= 0 quadrant, from (-r, 0) toward (0, -r).
                if (pointEnd.x <= 0 && pointEnd.y > pointStart.y)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveY.x, transformedPositiveY.y);
                }

                if (pointEnd.y <= 0 && pointEnd.x < pointStart.x)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeX.x, transformedNegativeX.y);
                }

                if (pointEnd.x >= 0 || pointEnd.x <= 0 && pointEnd.y > pointStart.y)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeY.x, transformedNegativeY.y);
                }

                if (pointEnd.y >= 0 || pointEnd.y <= 0 && pointEnd.x < pointStart.x)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveX.x, transformedPositiveX.y);
                }
            }
            else if (pointStart.x >= 0 && pointStart.y < 0)
            {
                // Start in the x >= 0, y < 0 quadrant, the last one before the sweep comes back
                // round to (r, 0).
                if (pointEnd.x <= 0 || pointEnd.y < 0 && pointEnd.x < pointStart.x)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveY.x, transformedPositiveY.y);
                }

                if (pointEnd.y <= 0 && pointEnd.x < pointStart.x)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeX.x, transformedNegativeX.y);
                }

                if (pointEnd.x >= 0 && pointEnd.y < pointStart.y)
                {
                    boundingBox = placePoint(boundingBox, transformedNegativeY.x, transformedNegativeY.y);
                }

                if (pointEnd.y >= 0 || pointEnd.y < 0 && pointEnd.x < pointStart.x)
                {
                    boundingBox = placePoint(boundingBox, transformedPositiveX.x, transformedPositiveX.y);
                }
            }

            // The box passed in is returned grown, or a new one if it was null.
            return boundingBox;
        }
    }
}
