/*
 * Builds vector paths for chart shapes, then samples a path back into a list of points. The shape
 * builders each fill a list of path commands (move, line, quadratic curve, canvas arc, close)
 * through the default command builder, and hand that list to the default path builder. The
 * supported shapes are rectangles and donut segments with rounded corners, plain rectangles,
 * polylines, polygons and circular arcs. The reverse direction starts from a point budget:
 * _createPtsFromPath splits it across the path's commands by weights from
 * _getWeightsByPathCommands, then interpolates each command, with arcs sampled by _lerpArc. All
 * methods are static and keep no state between calls.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _PathUtility
  {
    /// <summary>
    /// Returns null when there is no border radius, when the rectangle has zero width or height, or
    /// when both radius groups are empty, so callers must fall back to a plain rectangle in those
    /// cases.
    /// </summary>
    public static IPath _buildRectangleWithBorderRadius(double x, double y, double w, double h,
        Options.IBorderRadiusOption borderRadius)
    {
      if (borderRadius == null || w == 0 || h == 0)
      { return null; }
      if (!_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius)
       || !_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
      {
        var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
        var commands = new List<IPathCommand>();

        // One shared ratio is passed to every corner conversion below, so all eight radii are
        // scaled together rather than one corner at a time.
        var ratio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(borderRadius, w, h);

        var tlh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.topLeft : null;

        var trh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.topRight : null;

        var blh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.bottomLeft : null;

        var brh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.bottomRight : null;

        var tlv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.topLeft : null;

        var trv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.topRight : null;

        var blv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.bottomLeft : null;

        var brv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.bottomRight : null;

        // Horizontal radii are measured against the width and vertical radii against the height.
        // With w = 100, h = 50 and every corner 10 px, the path runs (10,0) → (90,0) → curve to
        // (100,10) → (100,40) → curve to (90,50) → (10,50) → curve to (0,40) → (0,10) → curve back
        // to (10,0).
        var tlh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(tlh, w, ratio);
        var tlv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(tlv, h, ratio);
        var trh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(trh, w, ratio);
        var trv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(trv, h, ratio);
        var brh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(brh, w, ratio);
        var brv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(brv, h, ratio);
        var blh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(blh, w, ratio);
        var blv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(blv, h, ratio);

        // The outline starts on the top edge just past the top-left corner and runs clockwise in
        // screen coordinates. Each corner is a quadratic curve whose control point is the sharp
        // corner itself, so a zero radius collapses it to a square corner.
        commands.push(pathCommandBuilder._buildMoveToPathCommand(x + tlh1, y, false, 0, 0));
        commands.push(pathCommandBuilder._buildLineToPathCommand(x + w - trh1, y, false, 0, 0));
        commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x + w, y, x + w, y + trv1, false, 0, 0));
        commands.push(pathCommandBuilder._buildLineToPathCommand(x + w, y + h - brv1, false, 0, 0));
        commands.push(
            pathCommandBuilder._buildQuadraticCurveToPathCommand(x + w, y + h, x + w - brh1, y + h, false, 0, 0));
        commands.push(pathCommandBuilder._buildLineToPathCommand(x + blh1, y + h, false, 0, 0));
        commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x, y + h, x, y + h - blv1, false, 0, 0));
        commands.push(pathCommandBuilder._buildLineToPathCommand(x, y + tlv1, false, 0, 0));
        commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x, y, x + tlh1, y, false, 0, 0));
        commands.push(pathCommandBuilder._buildClosePathCommand());
        return _PathBuilder._defaultPathBuilder._buildPath(commands);
      }
      return null;
    }

    /// <summary>
    /// Angles are in radians, as fed to cos and sin. Returns null on a null radius option, zero
    /// thickness, zero sweep, or empty radius groups.
    /// </summary>
    public static IPath _buildDonutSegmentWithBorderRadius(double cx, double cy, double radius,
      double innerRadius,
      double startAngle, double sweepAngle, Options.IBorderRadiusOption borderRadius)
    {
      // The mid-radius serves two purposes. It measures the arc length of the segment, and below
      // it converts corner lengths along the arc back into angle offsets. For example, radius 100,
      // innerRadius 60 and sweep π/2 give a mid-radius of 80, an arcLength of about 125.66 and a
      // thickness of 40.
      var ratio = (radius + innerRadius) * 0.5;
      var arcLength = ratio * sweepAngle;
      var _thickness = radius - innerRadius;

      if (borderRadius == null || _thickness == 0 || arcLength == 0)
      { return null; }

      if (!_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius)
       || !_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
      {
        // Horizontal radii are sized against the radial thickness and vertical radii against the
        // mid arc length. The corner names map onto the segment as follows: top-left is outer at
        // the end angle, top-right is inner at the end angle, bottom-right is inner at the start
        // angle, and bottom-left is outer at the start angle.
        var ratio_ = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(borderRadius, _thickness, arcLength);

        var tlh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.topLeft : null;

        var trh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.topRight : null;

        var blh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.bottomLeft : null;

        var brh = borderRadius.horizontalRadius != null
          ? borderRadius.horizontalRadius.bottomRight : null;

        var tlv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.topLeft : null;

        var trv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.topRight : null;

        var blv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.bottomLeft : null;

        var brv = borderRadius.verticalRadius != null
          ? borderRadius.verticalRadius.bottomRight : null;

        var tlh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(tlh, _thickness, ratio_);
        var tlv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(tlv, arcLength, ratio_);
        var trh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(trh, _thickness, ratio_);
        var trv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(trv, arcLength, ratio_);
        var brh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(brh, _thickness, ratio_);
        var brv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(brv, arcLength, ratio_);
        var blh1 = _BorderRadiusExtension._getCssPixelValueWithRatio(blh, _thickness, ratio_);
        var blv1 = _BorderRadiusExtension._getCssPixelValueWithRatio(blv, arcLength, ratio_);

        var endAngle = startAngle + sweepAngle;

        // Each corner's length along the arc becomes an angle by dividing by the mid-radius, for
        // both the outer and the inner arc. With the numbers above and tlv1 = 10, the outer arc
        // stops at start + (125.66 − 10) / 80 ≈ start + 1.446 rad instead of start + 1.571.
        var outerEndAngle = startAngle + (arcLength - tlv1) / ratio;

        var innerStartAngle = startAngle + (arcLength - trv1) / ratio;

        var outerStartAngle = startAngle + blv1 / ratio;

        var innerEndAngle = startAngle + brv1 / ratio;

        // The points are on the end-angle edge, pulled in from the outer or inner radius by the
        // corner's horizontal length. They also include the sharp corners (the ...2 points and
        // extRt), which act as quadratic control points.
        var extLt = DrawingFactory.buildPoint(cx, cy);
        extLt.x = extLt.x + (radius - tlh1) * Math.cos(endAngle);
        extLt.y = extLt.y + (radius - tlh1) * Math.sin(endAngle);

        var extRb = DrawingFactory.buildPoint(cx, cy);
        extRb.x = extRb.x + (innerRadius + trh1) * Math.cos(endAngle);
        extRb.y = extRb.y + (innerRadius + trh1) * Math.sin(endAngle);

        var extRb2 = DrawingFactory.buildPoint(cx, cy);
        extRb2.x = extRb2.x + innerRadius * Math.cos(endAngle);
        extRb2.y = extRb2.y + innerRadius * Math.sin(endAngle);

        var extLb2 = DrawingFactory.buildPoint(cx, cy);
        extLb2.x = extLb2.x + innerRadius * Math.cos(innerStartAngle);
        extLb2.y = extLb2.y + innerRadius * Math.sin(innerStartAngle);

        var extLb = DrawingFactory.buildPoint(cx, cy);
        extLb.x = extLb.x + innerRadius * Math.cos(startAngle);
        extLb.y = extLb.y + innerRadius * Math.sin(startAngle);

        var extLb3 = DrawingFactory.buildPoint(cx, cy);
        extLb3.x = extLb3.x + (innerRadius + brh1) * Math.cos(startAngle);
        extLb3.y = extLb3.y + (innerRadius + brh1) * Math.sin(startAngle);

        var point8 = DrawingFactory.buildPoint(cx, cy);
        point8.x = point8.x + (radius - blh1) * Math.cos(startAngle);
        point8.y = point8.y + (radius - blh1) * Math.sin(startAngle);

        var extLt2 = DrawingFactory.buildPoint(cx, cy);
        extLt2.x = extLt2.x + radius * Math.cos(startAngle);
        extLt2.y = extLt2.y + radius * Math.sin(startAngle);

        var extRt2 = DrawingFactory.buildPoint(cx, cy);
        extRt2.x = extRt2.x + radius * Math.cos(outerStartAngle);
        extRt2.y = extRt2.y + radius * Math.sin(outerStartAngle);

        var extRt = DrawingFactory.buildPoint(cx, cy);
        extRt.x = extRt.x + radius * Math.cos(endAngle);
        extRt.y = extRt.y + radius * Math.sin(endAngle);

        var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
        var commands = new List<IPathCommand>();

        // The outline starts on the end edge near the outer rim, runs inward, and rounds the inner
        // end corner. It then follows the inner arc back toward the start angle, crosses the start
        // edge outward, and rounds the outer start corner. Finally it follows the outer arc and
        // rounds the last corner back to the start.
        commands.push(pathCommandBuilder._buildMoveToPathCommand(extLt.x, extLt.y, false, 0, 0));
        commands.push(pathCommandBuilder._buildLineToPathCommand(extRb.x, extRb.y, false, 0, 0));
        commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(extRb2.x, extRb2.y, extLb2.x, extLb2.y, false, 0, 0));
        // With innerRadius 0 the inner points all collapse onto the centre, so the inner arc is
        // skipped and the segment becomes a rounded pie slice.
        if (innerRadius != 0)
        {
          var innerSweepAngle = innerEndAngle - innerStartAngle;
          // The inner arc runs from innerStartAngle down to innerEndAngle, so for a positive sweep
          // its sweep is negative. The counterclockwise flag follows that sign, which _lerpArc
          // relies on when this path is sampled.
          commands.push(pathCommandBuilder._buildCanvasArcToPathCommand(innerRadius, innerRadius, 0, cx, cy, innerStartAngle, innerSweepAngle, innerSweepAngle < 0 ? 1 : 0));
        }

        commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(extLb.x, extLb.y, extLb3.x, extLb3.y, false, 0, 0));
        commands.push(pathCommandBuilder._buildLineToPathCommand(point8.x, point8.y, false, 0, 0));
        commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(extLt2.x, extLt2.y, extRt2.x, extRt2.y, false, 0, 0));
        if (radius != 0)
        {
          var outerSweepAngle = outerEndAngle - outerStartAngle;
          commands.push(pathCommandBuilder._buildCanvasArcToPathCommand(radius, radius, 0, cx, cy, outerStartAngle, outerSweepAngle, outerSweepAngle < 0 ? 1 : 0));
        }
        commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(extRt.x, extRt.y, extLt.x, extLt.y, false, 0, 0));
        commands.push(pathCommandBuilder._buildClosePathCommand());

        return _PathBuilder._defaultPathBuilder._buildPath(commands);
      }

      return null;
    }

    /// <summary>
    /// The shape is stored by centre and size. For example, centre (50,40) and size 20×10 give
    /// corners (40,35), (60,35), (60,45) and (40,45), traced clockwise in screen coordinates and
    /// closed.
    /// </summary>
    public static IPath _buildRectangleShape(IRectangleShape rectangleShape)
    {
      var x = rectangleShape.center.x - rectangleShape.size.width / 2;
      var y = rectangleShape.center.y - rectangleShape.size.height / 2;
      var width = rectangleShape.size.width;
      var height = rectangleShape.size.height;

      var commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
      var commands = new List<IPathCommand>();

      commands.push(commandBuilder._buildMoveToPathCommand(x, y, false, 0, 0));
      commands.push(commandBuilder._buildLineToPathCommand(x + width, y, false, 0, 0));
      commands.push(commandBuilder._buildLineToPathCommand(x + width, y + height, false, 0, 0));
      commands.push(commandBuilder._buildLineToPathCommand(x, y + height, false, 0, 0));
      commands.push(commandBuilder._buildClosePathCommand());

      return _PathBuilder._defaultPathBuilder._buildPath(commands);
    }

    /// <summary>
    /// All polylines go into one path as separate subpaths. Each non-empty one is closed back to
    /// its first point; an empty one adds no commands.
    /// </summary>
    public static IPath _buildLineShapes(List<IPolylineShape> lineShapes)
    {
      var commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
      var commands = new List<IPathCommand>();

      foreach (var lineShape in lineShapes)
      {
        var pts = lineShape.points;
        for (var j = 0; j < pts.Count; j++)
        {
          var pt = pts[j];

          if (j == 0)
          {
            commands.push(commandBuilder._buildMoveToPathCommand(pt.x, pt.y, false, 0, 0));
          }
          else
          {
            commands.push(commandBuilder._buildLineToPathCommand(pt.x, pt.y, false, 0, 0));
          }
        }

        if (pts.Count > 0)
        {
          commands.push(commandBuilder._buildClosePathCommand());
        }
      }

      return _PathBuilder._defaultPathBuilder._buildPath(commands);
    }

    /// <summary>
    /// An empty point list yields a path with no commands. Otherwise the first point is a move,
    /// every later point is a line, and the outline is closed.
    /// </summary>
    public static IPath _buildPolygonShape(IPolygonShape polygonShape)
    {
      var commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
      var commands = new List<IPathCommand>();

      var pts = polygonShape.points;

      for (var j = 0; j < pts.Count; j++)
      {
        var pt = pts[j];

        if (j == 0)
        {
          commands.push(commandBuilder._buildMoveToPathCommand(pt.x, pt.y, false, 0, 0));
        }
        else
        {
          commands.push(commandBuilder._buildLineToPathCommand(pt.x, pt.y, false, 0, 0));
        }
      }

      if (pts.Count > 0)
      {
        commands.push(commandBuilder._buildClosePathCommand());
      }

      return _PathBuilder._defaultPathBuilder._buildPath(commands);
    }

    /// <summary>
    /// Only arcs with equal x and y radius go through _buildArc. For elliptical arcs a null command
    /// list is passed to _buildPath instead.
    /// </summary>
    public static IPath _buildArcShape(IArcShape arcShape)
    {
      if (arcShape.xRadius == arcShape.yRadius)
      {
        return _PathBuilder._defaultPathBuilder._buildArc(arcShape.center.x, arcShape.center.y, arcShape.xRadius,
                    arcShape.startAngle, arcShape.sweepAngle);
      }

      return _PathBuilder._defaultPathBuilder._buildPath(null);
    }

    /// <summary>
    /// The per-command sample counts come from the size budget and the type weights, in the same
    /// order as the commands. The x and y lists grow in step and form the returned polyline.
    /// </summary>
    public static IPolyline _createPtsFromPath(IPath path, int size, _Map<PathCommandType, double> pathCommandTypeWeights)
    {
      var pts_x = new List<double>();
      var pts_y = new List<double>();
      var commands = path.commands;

      var pathCommandLerpSizes = _PathUtility._getLerpSizesByPathCommands(commands, size, pathCommandTypeWeights);

      // cx and cy track the current point, which each segment interpolates from. sx and sy hold
      // the start of the current subpath so that a close can return to it.
      var cx = 0.0;
      var cy = 0.0;

      var sx = 0.0;
      var sy = 0.0;
      for (int i = 0; i < commands.Count; i++)
      {
        var ctx = commands[i];
        var lerpSize = pathCommandLerpSizes[i];

        if (ctx is IMoveToPathCommand)
        {
          // A move jumps without producing points and starts a new subpath.
          var moveToPathCmmand = ctx as IMoveToPathCommand;
          var x = moveToPathCmmand.x;
          var y = moveToPathCmmand.y;

          sx = cx = x;
          sy = cy = y;
        }
        else if (ctx is ILineToPathCommand)
        {
          var lineToPathCommand = ctx as ILineToPathCommand;
          var x = lineToPathCommand.x;
          var y = lineToPathCommand.y;

          // x and y are interpolated independently. Each one-dimensional lerp returns lerpSize
          // values from the current point to the target.
          var lx = new _LinearCurveLerp(cx, x);
          var ly = new _LinearCurveLerp(cy, y);

          pts_x.push(_CurveLerp._lerpBy(lx, lerpSize).toArray());
          pts_y.push(_CurveLerp._lerpBy(ly, lerpSize).toArray());

          cx = x;
          cy = y;
        }
        else if (ctx is ICurveToPathCommand)
        {
          var curveToPathCommand = ctx as ICurveToPathCommand;
          var cp1x = curveToPathCommand.cpx1;
          var cp1y = curveToPathCommand.cpy1;
          var cp2x = curveToPathCommand.cpx2;
          var cp2y = curveToPathCommand.cpy2;
          var x = curveToPathCommand.x;
          var y = curveToPathCommand.y;

          // The cubic Bézier is evaluated separately per axis, using the two control coordinates
          // of that axis.
          var cv = new _CubicBezierCurveLerp(cx, cp1x, cp2x, x);
          var cv1 = new _CubicBezierCurveLerp(cy, cp1y, cp2y, y);

          pts_x.push(_CurveLerp._lerpBy(cv, lerpSize).toArray());
          pts_y.push(_CurveLerp._lerpBy(cv1, lerpSize).toArray());

          cx = x;
          cy = y;
        }
        else if (ctx is IQuadraticCurveToPathCommand)
        {
          var quadraticCurveToPathCommand = ctx as IQuadraticCurveToPathCommand;
          var cpx = quadraticCurveToPathCommand.cpx;
          var cpy = quadraticCurveToPathCommand.cpy;
          var x = quadraticCurveToPathCommand.x;
          var y = quadraticCurveToPathCommand.y;

          var quad = new _QuadBezierCurveLerp(cx, cpx, x);
          pts_x.push(_CurveLerp._lerpBy(quad, lerpSize).toArray());

          var quad1 = new _QuadBezierCurveLerp(cy, cpy, y);
          pts_y.push(_CurveLerp._lerpBy(quad1, lerpSize).toArray());

          cx = x;
          cy = y;
        }
        else if (ctx is IArcPathCommand)
        {
          var arcToPathCommand = ctx as IArcPathCommand;

          // The arc command is first converted to centre form relative to the current point. Its
          // end angle, start plus sweep, is then passed as _lerpArc's endAngle.
          var svgArcToCanvasArc = _PathCommandUtility._toCanvasArcPathCommand(arcToPathCommand, cx, cy);
          var acx = svgArcToCanvasArc.cx;
          var acy = svgArcToCanvasArc.cy;
          var arx = svgArcToCanvasArc.rx;
          var ary = svgArcToCanvasArc.ry;
          var counterClockwise = svgArcToCanvasArc.counterclockwise;
          var startAngle = svgArcToCanvasArc.startAngle;
          var sweepAngle = svgArcToCanvasArc.sweepAngle;

          // Fresh lists are used because _lerpArc may reverse whole lists. Reversing pts_x
          // directly would also flip the earlier segments' points.
          var _ptsx = new List<double>();
          var _ptsy = new List<double>();

          var angle1Diff = startAngle + sweepAngle;

          _PathUtility._lerpArc(lerpSize, _ptsx, _ptsy,
              acx, acy, arx, ary,
              startAngle, angle1Diff, counterClockwise);
          pts_x = pts_x.concat(_ptsx);
          pts_y = pts_y.concat(_ptsy);

          // After an arc the current point is taken from the command's own end point, not from the
          // last sampled point.
          cx = _PathCommandUtility._getCommandEndPointXCoordinate(ctx);
          cy = _PathCommandUtility._getCommandEndPointYCoordinate(ctx);
        }
        else if (ctx is IClosePathCommand)
        {
          // A close only moves the current point back to the subpath start and emits no points for
          // the closing edge.
          cx = sx;
          cy = sy;
        }
      }

      return new _Polyline(pts_x, pts_y);
    }

    /// <summary>
    /// Turns the per-command weights into per-command sample counts through _CurveLerp, one entry
    /// per command index.
    /// </summary>
    private static List<double> _getLerpSizesByPathCommands(List<IPathCommand> dst, int size,
        _Map<PathCommandType, double> pathCommandTypeWeights)
    {
      var weights = _PathUtility._getWeightsByPathCommands(dst, pathCommandTypeWeights);
      return _CurveLerp._getAppropriateLerpSizes(size, weights);
    }

    /// <summary>
    /// Each drawing command's weight is the squared straight-line distance from the previous end
    /// point to its own end point, times the weight for its command type. For example, a line from
    /// (0,0) to (3,4) with type weight 2 gives 25 × 2 = 50. Moves and closes weigh 0, so they
    /// receive no share of the budget.
    /// </summary>
    private static List<double> _getWeightsByPathCommands(List<IPathCommand> dst, _Map<PathCommandType, double> pathCommandTypeWeights)
    {
      var weights = new List<double>();

      var len = dst.Count;

      var px = 0.00;
      var py = 0.00;
      var sx = 0.00;
      var sy = 0.00;

      for (var i = 0; i < len; i++)
      {
        var pathCommand = dst[i];
        var typeWeight = pathCommandTypeWeights._get(pathCommand.type);

        if (pathCommand is IMoveToPathCommand)
        {
          var moveToPathCommand = pathCommand as IMoveToPathCommand;
          var x = moveToPathCommand.x;
          var y = moveToPathCommand.y;

          weights.push(new double[1] { 0 });

          sx = px = x;
          sy = py = y;
        }
        else if (pathCommand is ILineToPathCommand)
        {
          var lineToPathCommand = pathCommand as ILineToPathCommand;
          var x = lineToPathCommand.x;
          var y = lineToPathCommand.y;
          var d = Math.pow(x - px, 2) + Math.pow(y - py, 2);

          weights.push(new double[1] { d * typeWeight });

          px = x;
          py = y;
        }
        else if (pathCommand is ICurveToPathCommand)
        {
          var curveToPathCommand = pathCommand as ICurveToPathCommand;
          var x = curveToPathCommand.x;
          var y = curveToPathCommand.y;
          var d = Math.pow(x - px, 2) + Math.pow(y - py, 2);

          weights.push(new double[1] { d * typeWeight });

          px = x;
          py = y;
        }
        else if (pathCommand is IQuadraticCurveToPathCommand)
        {
          var quadraticCurveToPathCommand = pathCommand as IQuadraticCurveToPathCommand;
          var x = quadraticCurveToPathCommand.x;
          var y = quadraticCurveToPathCommand.y;
          var d = Math.pow(x - px, 2) + Math.pow(y - py, 2);

          weights.push(new double[1] { d * typeWeight });

          px = x;
          py = y;
        }
        else if (pathCommand is ISvgArcPathCommand)
        {
          var arcToPathCommand = pathCommand as ISvgArcPathCommand;
          var x = arcToPathCommand.x;
          var y = arcToPathCommand.y;
          var d = Math.pow(x - px, 2) + Math.pow(y - py, 2);

          weights.push(new double[1] { d * typeWeight });

          px = x;
          py = y;
        }
        else if (pathCommand is ICanvasArcPathCommand)
        {
          // A canvas arc stores no end point, so one is computed from its centre, radii and end
          // angle. Only the chord is weighed, not the arc's true length.
          var arcToPathCommand = pathCommand as ICanvasArcPathCommand;
          var cx = arcToPathCommand.cx;
          var cy = arcToPathCommand.cy;
          var rx = arcToPathCommand.rx;
          var ry = arcToPathCommand.ry;
          var startAngle = arcToPathCommand.startAngle;
          var sweepAngle = arcToPathCommand.sweepAngle;

          var endAngle = startAngle + sweepAngle;

          var ax = cx + rx * Math.cos(endAngle);
          var ay = cy + ry * Math.sin(endAngle);

          var d = Math.pow(ax - px, 2) + Math.pow(ay - py, 2);

          weights.push(new double[1] { d * typeWeight });

          px = ax;
          py = ay;
        }
        else if (pathCommand is IClosePathCommand)
        {
          // A close resets the previous point to the subpath start, so the next command's distance
          // is measured from there.
          weights.push(new double[1] { 0 });
          px = sx;
          py = sy;
        }
      }

      return weights;
    }

    /// <summary>
    /// maxPts is the sample budget for this arc. One sample is kept for the exact end point and
    /// about half of the rest set the step. For example, maxPts = 9 over π radians gives step π/4,
    /// samples at 0, π/4, π/2 and 3π/4, plus the end point at π.
    /// </summary>
    private static void _lerpArc(double maxPts, List<double> targetElementX,
      List<double> targetElementY,
       double x, double y, double xRadius, double yRadius,
       double startAngle, double endAngle, double counterClockwise)
    {
      if (maxPts < 1)
      { return; }
      // With maxPts exactly 1 this leaves 0, so the division below gives an infinite step and the
      // loop runs at most once before the end point.
      maxPts -= 1;

      // Angles are always iterated upward. Clockwise (flag 0) iterates start to end, and
      // counterclockwise (flag 1) iterates end to start and is reversed afterwards. If the sweep's
      // sign does not match the flag, the loop runs zero times and only the end point is added.
      var endAngle_ = counterClockwise == 0 ? startAngle : endAngle;

      var startAngle_ = counterClockwise == 0 ? endAngle : startAngle;

      var step = Math.abs(startAngle_ - endAngle_) / (maxPts / 2);

      if (step != 0)
      {
        // If the step is too small to change the angle in double precision, the loop would never
        // advance, so the step is multiplied by 28 until adding it moves the value.
        while (endAngle_ + step == endAngle_)
        {
          step = step * 28;
        }
      }

      var epsilon = 0.0000026;
      for (var angle = endAngle_; angle < startAngle_; angle += step)
      {
        // A sample within epsilon of the final angle is dropped, because the exact final point is
        // appended after the loop and would otherwise appear twice.
        if (Math.abs(angle - startAngle_) < epsilon) break;
        var cos = Math.cos(angle);
        var sin = Math.sin(angle);
        var tgx = cos * xRadius + x;
        var tgy = sin * yRadius + y;
        targetElementX.push(new double[1] { tgx });
        targetElementY.push(new double[1] { tgy });
      }

      var tgx_ = x + xRadius * Math.cos(startAngle_);
      var tgy_ = y + yRadius * Math.sin(startAngle_);
      targetElementX.push(new double[1] { tgx_ });
      targetElementY.push(new double[1] { tgy_ });

      // Reversing restores drawing order for counterclockwise arcs. The points then run from the
      // caller's start angle to its end angle.
      if (counterClockwise == 1)
      {
        if (targetElementX.Count > 1)
        {
          targetElementX.reverse();
        }

        if (targetElementY.Count > 1)
        {
          targetElementY.reverse();
        }
      }
    }
  }
}
