/*
 * Computes the axis-aligned bounding rectangle of a path by walking its commands in order while
 * tracking the current point and the start of the current subpath. Lines add their end points.
 * Cubic and quadratic curves add their end points plus the curve values at parameters where the x
 * or y derivative is zero. Arcs add the transformed start, end and axis points of a circle. One
 * entry point builds each arc's transform from the arc's own radii, rotation and centre; the other
 * takes one matrix per arc from a list the caller supplies. Null is returned when no command adds
 * anything.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Keeps no per-path state between calls; each build starts from a null rectangle and the
    /// current point (0, 0).
    /// </summary>
    public class _PathBoundRectangleBuilder : IPathBoundRectangleBuilder {
        /// <summary>
        /// Scratch storage for the cubic x-derivative roots. It is static, so every instance and
        /// call writes into the same list, and only the first entries counted by
        /// _findCubicExtremumParameters belong to the curve being measured.
        /// </summary>
        private static readonly List<double> _xRoots = new List<double>();
        private static readonly List<double> _yRoots = new List<double>();
        /// <summary>
        /// Shared instance built with the default epsilon.
        /// </summary>
        public static readonly IPathBoundRectangleBuilder _defaultPathBoundRectangleBuilder = new _PathBoundRectangleBuilder();
        /// <summary>
        /// Tolerance for treating derivative coefficients and discriminants as zero; set to 1e-12
        /// in the constructor and not changed afterwards.
        /// </summary>
        private readonly double _epsilon;

        public _PathBoundRectangleBuilder() {
            _epsilon = 1e-12;
        }

        /// <summary>
        /// Walks the path the same way as _buildPathBoundRectangle except for arcs. Each arc
        /// command removes the first matrix from matrixList, so the caller's list is changed by
        /// this call and must hold one matrix per arc, in path order. The arc is measured only when
        /// its matrix is non-null. The matrix alone places and shapes the arc, because the radius
        /// is the larger converted radius with no separate axis scaling.
        /// </summary>
        public IRectangle _buildPathBoundRectangleByMatrix(IPath path, List<IMatrix> matrixList) {
            IRectangle bounds = null;
            // The current point begins at (0, 0), so a curve or arc before any MoveTo is measured
            // from the origin; startX/startY remember the last MoveTo for ClosePath.
            double currentX = 0.0, currentY = 0.0, startX = 0.0, startY = 0.0;
            // Order matters because each curve and arc is measured from the current point left by
            // the previous command.
            foreach (IPathCommand command in path.commands) {
                if (command.type == PathCommandType.MoveTo) {
                    IMoveToPathCommand moveTo = command as IMoveToPathCommand;
                    double x = moveTo.x;
                    double y = moveTo.y;
                    // The first point creates a zero-size rectangle; later points stretch that
                    // same rectangle in place.
                    bounds = this._includePoint(bounds, x, y);
                    currentX = startX = x;
                    currentY = startY = y;
                }
                else if (command.type == PathCommandType.LineTo) {
                    ILineToPathCommand lineTo = command as ILineToPathCommand;
                    double x = lineTo.x;
                    double y = lineTo.y;
                    bounds = this._includePoint(bounds, x, y);
                    currentX = x;
                    currentY = y;
                }
                else if (command.type == PathCommandType.CurveTo) {
                    ICurveToPathCommand curveTo = command as ICurveToPathCommand;
                    double cp1x = curveTo.cpx1;
                    double cp1y = curveTo.cpy1;
                    double cp2x = curveTo.cpx2;
                    double cp2y = curveTo.cpy2;
                    double endX = curveTo.x;
                    double endY = curveTo.y;
                    // If no extremum parameter falls in [0, 1], minX and maxX keep these
                    // sentinels, and the Math.min/Math.max over the end points below ignore them.
                    double minX = double.MaxValue;
                    double maxX = -double.MaxValue;
                    // Roots of the x derivative inside [0, 1] are evaluated on the curve. Example:
                    // x values 0, 1, 1, 0 give the single root t = 0.5 and an x extent of 0.75,
                    // which neither end point reaches.
                    double xRootCount = this._findCubicExtremumParameters(currentX, cp1x, cp2x, endX, _xRoots);
                    for (int i = 0; i < xRootCount; i += 1) {
                        double value = this._cubicBezierValue(currentX, cp1x, cp2x, endX, ArrayExtension.get<double>(_xRoots, i));
                        minX = System.Math.Min(value, minX);
                        maxX = System.Math.Max(value, maxX);
                    }
                    double minY = double.MaxValue;
                    double maxY = -double.MaxValue;
                    // Same procedure for y, using the second static list.
                    double yRootCount = this._findCubicExtremumParameters(currentY, cp1y, cp2y, endY, _yRoots);
                    for (int i = 0; i < yRootCount; i += 1) {
                        double value = this._cubicBezierValue(currentY, cp1y, cp2y, endY, ArrayExtension.get<double>(_yRoots, i));
                        minY = System.Math.Min(value, minY);
                        maxY = System.Math.Max(value, maxY);
                    }
                    // The curve's box spans the end points and any interior extrema; control
                    // points are not added, so the box can be smaller than the control polygon.
                    double left = Math.min(new double[] { currentX, endX, minX });
                    double top = Math.min(new double[] { currentY, endY, minY });
                    double width = Math.max(new double[] { currentX, endX, maxX }) - left;
                    double height = Math.max(new double[] { currentY, endY, maxY }) - top;
                    IRectangle curveBounds = DrawingFactory.buildRectangle(left, top, width, height);
                    // A curve that is the first drawing command starts the bounds from its own
                    // box; after that the two boxes are merged by union.
                    if (null == bounds) {
                        bounds = curveBounds;
                    }
                    else {
                        bounds = _RectangleUtility._unionOfRectangles(curveBounds, bounds);
                    }
                    currentX = endX;
                    currentY = endY;
                }
                else if (command.type == PathCommandType.QuadraticCurveTo) {
                    IQuadraticCurveToPathCommand quadraticCurveTo = command as IQuadraticCurveToPathCommand;
                    double cpx = quadraticCurveTo.cpx;
                    double cpy = quadraticCurveTo.cpy;
                    double endX = quadraticCurveTo.x;
                    double endY = quadraticCurveTo.y;
                    // The parameter where the derivative vanishes is clamped into [0, 1]. A
                    // clamped value lands on an end point, so a monotone curve adds nothing beyond
                    // its ends. Example: 0, 2, 0 gives t = 0.5 and an extremum of 1.
                    double tx = System.Math.Max(System.Math.Min(this._quadraticExtremumParameter(currentX, cpx, endX), 1.0), 0.0);
                    double ty = System.Math.Max(System.Math.Min(this._quadraticExtremumParameter(currentY, cpy, endY), 1.0), 0.0);
                    double extremumX = this._quadraticBezierValue(currentX, cpx, endX, tx);
                    double extremumY = this._quadraticBezierValue(currentY, cpy, endY, ty);
                    double left = Math.min(new double[] { currentX, endX, extremumX });
                    double top = Math.min(new double[] { currentY, endY, extremumY });
                    double width = Math.max(new double[] { currentX, endX, extremumX }) - left;
                    double height = Math.max(new double[] { currentY, endY, extremumY }) - top;
                    IRectangle curveBounds = DrawingFactory.buildRectangle(left, top, width, height);
                    if (null == bounds) {
                        bounds = curveBounds;
                    }
                    else {
                        bounds = _RectangleUtility._unionOfRectangles(curveBounds, bounds);
                    }
                    currentX = endX;
                    currentY = endY;
                }
                else if (command.type == PathCommandType.Arc) {
                    IArcPathCommand arc = command as IArcPathCommand;
                    // A matrix is taken for every arc command, even when the arc's extent is then
                    // skipped, so later arcs stay paired with their own matrices.
                    IMatrix matrix = ArrayExtension.shift<IMatrix>(matrixList);
                    if (null != matrix) {
                        // Converts the end-point arc into centre form relative to the current
                        // point, giving radii, start angle and sweep.
                        ICanvasArcPathCommand canvasArc = _PathCommandUtility._toCanvasArcPathCommand(arc, currentX, currentY);
                        double rx = canvasArc.rx;
                        double ry = canvasArc.ry;
                        // The larger radius sets the circle whose points _includeArc passes
                        // through the matrix.
                        double radius = rx > ry ? rx : ry;
                        // Counterclockwise arcs are passed with start and end angles swapped, so
                        // _includeArc only has to handle one direction of travel.
                        bool clockwise = !(canvasArc.counterclockwise == 1);
                        double startAngle = canvasArc.startAngle;
                        double endAngle = canvasArc.startAngle + canvasArc.sweepAngle;
                        // A NaN radius or angle skips the arc's extent; the current point still
                        // moves to the arc's end below.
                        if (!Functions.isNaN(radius)) {
                            if (!Functions.isNaN(startAngle)) {
                                if (!Functions.isNaN(endAngle)) {
                                    if (!clockwise) {
                                        double angle = startAngle;
                                        startAngle = endAngle;
                                        endAngle = angle;
                                    }
                                    bounds = this._includeArc(radius, startAngle, endAngle, matrix, bounds);
                                }
                            }
                        }
                    }
                    // The current point comes from the command's end point, not from the computed
                    // angles, so it advances even when the arc was skipped.
                    currentX = (double)_PathCommandUtility._getCommandEndPointXCoordinate(arc);
                    currentY = (double)_PathCommandUtility._getCommandEndPointYCoordinate(arc);
                }
                else if (command.type == PathCommandType.ClosePath) {
                    // ClosePath returns to the subpath start, which is already inside the bounds,
                    // so only the current point changes.
                    currentX = startX;
                    currentY = startY;
                }
            }
            return bounds;
        }

        /// <summary>
        /// Measures a path with no external transforms: each arc builds its own matrix from its
        /// radii, rotation and centre. A command of any other type matches no branch and is
        /// ignored.
        /// </summary>
        public IRectangle _buildPathBoundRectangle(IPath path) {
            IRectangle bounds = null;
            double currentX = 0.0, currentY = 0.0, startX = 0.0, startY = 0.0;
            foreach (IPathCommand command in path.commands) {
                if (command.type == PathCommandType.MoveTo) {
                    IMoveToPathCommand moveTo = command as IMoveToPathCommand;
                    double x = moveTo.x;
                    double y = moveTo.y;
                    bounds = this._includePoint(bounds, x, y);
                    currentX = startX = x;
                    currentY = startY = y;
                }
                else if (command.type == PathCommandType.LineTo) {
                    ILineToPathCommand lineTo = command as ILineToPathCommand;
                    double x = lineTo.x;
                    double y = lineTo.y;
                    bounds = this._includePoint(bounds, x, y);
                    currentX = x;
                    currentY = y;
                }
                else if (command.type == PathCommandType.CurveTo) {
                    ICurveToPathCommand curveTo = command as ICurveToPathCommand;
                    double cp1x = curveTo.cpx1;
                    double cp1y = curveTo.cpy1;
                    double cp2x = curveTo.cpx2;
                    double cp2y = curveTo.cpy2;
                    double endX = curveTo.x;
                    double endY = curveTo.y;
                    double minX = double.MaxValue;
                    double maxX = -double.MaxValue;
                    double xRootCount = this._findCubicExtremumParameters(currentX, cp1x, cp2x, endX, _xRoots);
                    for (int i = 0; i < xRootCount; i += 1) {
                        double value = this._cubicBezierValue(currentX, cp1x, cp2x, endX, ArrayExtension.get<double>(_xRoots, i));
                        minX = System.Math.Min(value, minX);
                        maxX = System.Math.Max(value, maxX);
                    }
                    double minY = double.MaxValue;
                    double maxY = -double.MaxValue;
                    double yRootCount = this._findCubicExtremumParameters(currentY, cp1y, cp2y, endY, _yRoots);
                    for (int i = 0; i < yRootCount; i += 1) {
                        double value = this._cubicBezierValue(currentY, cp1y, cp2y, endY, ArrayExtension.get<double>(_yRoots, i));
                        minY = System.Math.Min(value, minY);
                        maxY = System.Math.Max(value, maxY);
                    }
                    double left = Math.min(new double[] { currentX, endX, minX });
                    double top = Math.min(new double[] { currentY, endY, minY });
                    double width = Math.max(new double[] { currentX, endX, maxX }) - left;
                    double height = Math.max(new double[] { currentY, endY, maxY }) - top;
                    IRectangle curveBounds = DrawingFactory.buildRectangle(left, top, width, height);
                    if (null == bounds) {
                        bounds = curveBounds;
                    }
                    else {
                        bounds = _RectangleUtility._unionOfRectangles(curveBounds, bounds);
                    }
                    currentX = endX;
                    currentY = endY;
                }
                else if (command.type == PathCommandType.QuadraticCurveTo) {
                    IQuadraticCurveToPathCommand quadraticCurveTo = command as IQuadraticCurveToPathCommand;
                    double cpx = quadraticCurveTo.cpx;
                    double cpy = quadraticCurveTo.cpy;
                    double endX = quadraticCurveTo.x;
                    double endY = quadraticCurveTo.y;
                    double tx = System.Math.Max(System.Math.Min(this._quadraticExtremumParameter(currentX, cpx, endX), 1.0), 0.0);
                    double ty = System.Math.Max(System.Math.Min(this._quadraticExtremumParameter(currentY, cpy, endY), 1.0), 0.0);
                    double extremumX = this._quadraticBezierValue(currentX, cpx, endX, tx);
                    double extremumY = this._quadraticBezierValue(currentY, cpy, endY, ty);
                    double left = Math.min(new double[] { currentX, endX, extremumX });
                    double top = Math.min(new double[] { currentY, endY, extremumY });
                    double width = Math.max(new double[] { currentX, endX, extremumX }) - left;
                    double height = Math.max(new double[] { currentY, endY, extremumY }) - top;
                    IRectangle curveBounds = DrawingFactory.buildRectangle(left, top, width, height);
                    if (null == bounds) {
                        bounds = curveBounds;
                    }
                    else {
                        bounds = _RectangleUtility._unionOfRectangles(curveBounds, bounds);
                    }
                    currentX = endX;
                    currentY = endY;
                }
                else if (command.type == PathCommandType.Arc) {
                    IArcPathCommand arc = command as IArcPathCommand;
                    double rotation = arc.rotation;
                    double rx = arc.rx;
                    double ry = arc.ry;
                    // The ellipse is modelled as a circle of the larger radius squashed along the
                    // shorter axis. Example: rx = 4 and ry = 2 give radius 4, scaleX 1 and scaleY
                    // 0.5; equal radii give both scales 1.
                    double scaleX = rx < ry ? rx / ry : 1.0;
                    double scaleY = rx > ry ? ry / rx : 1.0;
                    ICanvasArcPathCommand canvasArc = _PathCommandUtility._toCanvasArcPathCommand(arc, currentX, currentY);
                    double radius = rx > ry ? rx : ry;
                    bool clockwise = !(canvasArc.counterclockwise == 1);
                    double startAngle = canvasArc.startAngle;
                    double endAngle = canvasArc.startAngle + canvasArc.sweepAngle;
                    // A NaN among the scales, the rotation or the centre skips the arc's extent
                    // without throwing; the current point still advances below.
                    if (!Functions.isNaN(scaleX)) {
                        if (!Functions.isNaN(scaleY)) {
                            if (!Functions.isNaN(rotation)) {
                                if (!Functions.isNaN(canvasArc.cx)) {
                                    if (!Functions.isNaN(canvasArc.cy)) {
                                        // Combines the axis scale, the arc's rotation and a
                                        // translation to the converted centre. The points from
                                        // _includeArc are centred on the origin, so this
                                        // translation is what places them on the path.
                                        IMatrix matrix = new Matrix(null);
                                        matrix.scale(scaleX, scaleY);
                                        matrix.rotate(rotation, null);
                                        matrix.translate(canvasArc.cx, canvasArc.cy);
                                        if (!Functions.isNaN(radius)) {
                                            if (!Functions.isNaN(startAngle)) {
                                                if (!Functions.isNaN(endAngle)) {
                                                    if (!clockwise) {
                                                        double angle = startAngle;
                                                        startAngle = endAngle;
                                                        endAngle = angle;
                                                    }
                                                    bounds = this._includeArc(radius, startAngle, endAngle, matrix, bounds);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    currentX = (double)_PathCommandUtility._getCommandEndPointXCoordinate(arc);
                    currentY = (double)_PathCommandUtility._getCommandEndPointYCoordinate(arc);
                }
                else if (command.type == PathCommandType.ClosePath) {
                    currentX = startX;
                    currentY = startY;
                }
            }
            return bounds;
        }

        /// <summary>
        /// Grows a rectangle to cover a point, changing and returning the same object; given null,
        /// it returns a new zero-size rectangle at the point, so callers must keep the result.
        /// </summary>
        private IRectangle _includePoint(IRectangle rectangle, double x, double y) {
            if (null == rectangle) {
                return DrawingFactory.buildRectangle(x, y, 0.0, 0.0);
            }
            // The right edge is read before left changes, so it stays fixed while the left edge
            // moves out. Example: left 0 and width 10 with x = -5 give left -5 and width 15.
            if (x < rectangle.left) {
                double right = rectangle.right;
                rectangle.left = x;
                rectangle.width = right - x;
            }
            else if (x > rectangle.right) {
                rectangle.width += x - rectangle.right;
            }
            // The same handling applies vertically: top moves up with bottom kept, or height grows
            // to reach a point below.
            if (y < rectangle.top) {
                double bottom = rectangle.bottom;
                rectangle.top = y;
                rectangle.height = bottom - y;
            }
            else if (y > rectangle.bottom) {
                rectangle.height += y - rectangle.bottom;
            }
            return rectangle;
        }

        /// <summary>
        /// Finds parameters in [0, 1] where the derivative of a one-dimensional cubic Bézier is
        /// zero, writes them into roots from index 0, and returns how many were counted. The three
        /// coefficients are the t², t and constant terms of 3(p1 - p0)(1 - t)² + 6(p2 - p1)(1 - t)t
        /// + 3(p3 - p2)t² once expanded.
        /// </summary>
        private double _findCubicExtremumParameters(double p0, double p1, double p2, double p3, List<double> roots) {
            double linear = 6.0 * p2 - 12.0 * p1 + 6.0 * p0;
            double quadratic = 9.0 * p1 + 3.0 * p3 - 3.0 * p0 - 9.0 * p2;
            double constant = 3.0 * p1 - 3.0 * p0;
            int count = 0;
            // A near-zero t² coefficient leaves a linear equation; if the t coefficient is also
            // near zero, the derivative is constant and no root is recorded. Example: 0, 1, 1, 0
            // gives quadratic 0, linear -6 and constant 3, so t = 0.5.
            if (this._isNearZero(quadratic)) {
                if (this._isNotNearZero(linear)) {
                    double t = -constant / linear;
                    // Roots outside the segment are dropped because the caller measures the end
                    // points separately.
                    if (t >= 0.0 && t <= 1.0) {
                        _Utility._assignValueToArray<double>(roots, count++, t, double.NaN);
                    }
                }
            }
            else {
                // Otherwise the quadratic formula is used; a discriminant below -epsilon means the
                // coordinate has no turning point, and nothing is recorded.
                double discriminant = linear * linear - 4.0 * quadratic * constant;
                if (this._isNearZero(discriminant)) {
                    _Utility._assignValueToArray<double>(roots, 0.0, -linear / (2.0 * quadratic), double.NaN);
                }
                else if (discriminant > 0.0) {
                    // Both roots are tested on their own, so zero, one or two entries are written
                    // and counted.
                    double root = Math.sqrt(discriminant);
                    double t1 = (-linear + root) / (2.0 * quadratic);
                    double t2 = (-linear - root) / (2.0 * quadratic);
                    if (t1 >= 0.0 && t1 <= 1.0) {
                        _Utility._assignValueToArray<double>(roots, count++, t1, double.NaN);
                    }
                    if (t2 >= 0.0 && t2 <= 1.0) {
                        _Utility._assignValueToArray<double>(roots, count++, t2, double.NaN);
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Evaluates the cubic Bernstein form (1 - t)³p0 + 3(1 - t)²t p1 + 3(1 - t)t²p2 + t³p3,
        /// with the terms grouped by (1 - t)² and t². Example: 0, 1, 1, 0 at t = 0.5 gives 0.75.
        /// </summary>
        private double _cubicBezierValue(double p0, double p1, double p2, double p3, double t) {
            double mt = 1.0 - t;
            return mt * mt * (mt * p0 + 3.0 * t * p1) + t * t * (t * p3 + 3.0 * mt * p2);
        }

        /// <summary>
        /// Comparisons are strict, so a value of exactly ±epsilon is neither near zero here nor not
        /// near zero in _isNotNearZero.
        /// </summary>
        private bool _isNearZero(double value) {
            return value > -this._epsilon && value < this._epsilon;
        }

        /// <summary>
        /// Used for the linear coefficient, so exactly ±epsilon fails both tests and yields no
        /// root.
        /// </summary>
        private bool _isNotNearZero(double value) {
            return value > this._epsilon || value < -this._epsilon;
        }

        /// <summary>
        /// Solves for the zero of the derivative 2(p1 - p0)(1 - t) + 2(p2 - p1)t, giving t = (p0 -
        /// p1) / (p0 + p2 - 2p1); the caller does the clamping.
        /// </summary>
        private double _quadraticExtremumParameter(double p0, double p1, double p2) {
            double denominator = p0 + p2 - 2.0 * p1;
            // A zero denominator means the control value is the midpoint of the ends and the
            // coordinate moves linearly; 0.5 then gives a point between the ends and adds no
            // extent.
            if (0.0 == denominator) {
                return 0.5;
            }
            return (p0 - p1) / denominator;
        }

        /// <summary>
        /// Evaluates (1 - t)²p0 + 2(1 - t)t p1 + t²p2. Example: 0, 2, 0 at t = 0.5 gives 1.
        /// </summary>
        private double _quadraticBezierValue(double p0, double p1, double p2, double t) {
            double mt = 1.0 - t;
            return mt * (mt * p0 + 2.0 * t * p1) + t * t * p2;
        }

        /// <summary>
        /// Adds to the rectangle an arc of a circle centred on the origin and mapped through
        /// matrix. The start and end points are always added. Of the four axis points (±radius, 0)
        /// and (0, ±radius), only those picked by the quadrant branches below are added, each after
        /// transformation.
        /// </summary>
        private IRectangle _includeArc(double radius, double startAngle, double endAngle, IMatrix matrix, IRectangle rectangle) {
            // Points are computed in the circle's own coordinates; the quadrant tests below
            // compare these untransformed values, and only transformed points reach the rectangle.
            IPoint start = DrawingFactory.buildPoint(radius * Math.cos(startAngle), radius * Math.sin(startAngle));
            IPoint end = DrawingFactory.buildPoint(radius * Math.cos(endAngle), radius * Math.sin(endAngle));
            IPoint positiveY = DrawingFactory.buildPoint(0.0, radius);
            IPoint positiveX = DrawingFactory.buildPoint(radius, 0.0);
            IPoint negativeY = DrawingFactory.buildPoint(0.0, -radius);
            IPoint negativeX = DrawingFactory.buildPoint(-radius, 0.0);
            IPoint transformedStart = matrix.transformPoint(start.x, start.y, null);
            IPoint transformedEnd = matrix.transformPoint(end.x, end.y, null);
            IPoint transformedPositiveY = matrix.transformPoint(positiveY.x, positiveY.y, null);
            IPoint transformedPositiveX = matrix.transformPoint(positiveX.x, positiveX.y, null);
            IPoint transformedNegativeY = matrix.transformPoint(negativeY.x, negativeY.y, null);
            IPoint transformedNegativeX = matrix.transformPoint(negativeX.x, negativeX.y, null);
            // Start and end go in before the branches, so a null rectangle is created here from
            // the transformed start point.
            rectangle = this._includePoint(rectangle, transformedStart.x, transformedStart.y);
            rectangle = this._includePoint(rectangle, transformedEnd.x, transformedEnd.y);
            // The start point's quadrant picks the branch, and each axis belongs to exactly one
            // quadrant. Inside a branch, the end point's position and its comparison with the
            // start decide which axis points are added. A zero radius puts the start at the
            // origin, which matches no branch, so only start and end are added.
            if (start.x > 0.0 && start.y >= 0.0) {
                if (end.x <= 0.0 || end.y < start.y) {
                    rectangle = this._includePoint(rectangle, transformedPositiveY.x, transformedPositiveY.y);
                }
                if (end.y <= 0.0 || end.x > start.x && end.y >= 0.0) {
                    rectangle = this._includePoint(rectangle, transformedNegativeX.x, transformedNegativeX.y);
                }
                if (end.x >= 0.0 && end.y <= 0.0 || end.x > start.x && end.y >= 0.0) {
                    rectangle = this._includePoint(rectangle, transformedNegativeY.x, transformedNegativeY.y);
                }
                if (end.x > start.x && end.y >= 0.0) {
                    rectangle = this._includePoint(rectangle, transformedPositiveX.x, transformedPositiveX.y);
                }
            }
            else if (start.x <= 0.0 && start.y > 0.0) {
                if (end.x <= 0.0 && end.x > start.x && end.y >= 0.0) {
                    rectangle = this._includePoint(rectangle, transformedPositiveY.x, transformedPositiveY.y);
                }
                if (end.y <= 0.0 || end.x > start.x && end.y >= 0.0) {
                    rectangle = this._includePoint(rectangle, transformedNegativeX.x, transformedNegativeX.y);
                }
                if (end.x >= 0.0 || end.x > start.x && end.y >= 0.0) {
                    rectangle = this._includePoint(rectangle, transformedNegativeY.x, transformedNegativeY.y);
                }
                if (end.x >= 0.0 && end.y >= 0.0 || end.x > start.x && end.y >= 0.0) {
                    rectangle = this._includePoint(rectangle, transformedPositiveX.x, transformedPositiveX.y);
                }
            }
            else if (start.x < 0.0 && start.y <= 0.0) {
                if (end.x <= 0.0 && end.y > start.y) {
                    rectangle = this._includePoint(rectangle, transformedPositiveY.x, transformedPositiveY.y);
                }
                if (end.y <= 0.0 && end.x < start.x) {
                    rectangle = this._includePoint(rectangle, transformedNegativeX.x, transformedNegativeX.y);
                }
                if (end.x >= 0.0 || end.x <= 0.0 && end.y > start.y) {
                    rectangle = this._includePoint(rectangle, transformedNegativeY.x, transformedNegativeY.y);
                }
                if (end.y >= 0.0 || end.y <= 0.0 && end.x < start.x) {
                    rectangle = this._includePoint(rectangle, transformedPositiveX.x, transformedPositiveX.y);
                }
            }
            else if (start.x >= 0.0 && start.y < 0.0) {
                if (end.x <= 0.0 || end.y < 0.0 && end.x < start.x) {
                    rectangle = this._includePoint(rectangle, transformedPositiveY.x, transformedPositiveY.y);
                }
                if (end.y <= 0.0 && end.x < start.x) {
                    rectangle = this._includePoint(rectangle, transformedNegativeX.x, transformedNegativeX.y);
                }
                if (end.x >= 0.0 && end.y < start.y) {
                    rectangle = this._includePoint(rectangle, transformedNegativeY.x, transformedNegativeY.y);
                }
                if (end.y >= 0.0 || end.y < 0.0 && end.x < start.x) {
                    rectangle = this._includePoint(rectangle, transformedPositiveX.x, transformedPositiveX.y);
                }
            }
            // Returns the rectangle that was passed in, grown in place, or the one the first
            // _includePoint created when it was null.
            return rectangle;
        }
    }
}
