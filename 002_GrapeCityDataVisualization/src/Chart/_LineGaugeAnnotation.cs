/*
 * Draws a line annotation as a filled gauge shape: a point near the line's end point and a rounded
 * base around its start point. The base reaches width units to either side of the start point.
 * _renderAnnotation reads start and end from the line transform info, builds the outline with
 * buildGaugePath and fills it. _getBoundingRectangle recomputes the same key points to report an
 * axis-aligned box. Both use a tip offset of 6 when endOffset is null or zero, and both give no
 * result for a zero-length line.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineGaugeAnnotation : _LineAnnotation
    {
        /// <summary>
        /// Gets or sets the width of the line.
        /// </summary>
        public double width
        {
            // Falls back to 29 while no valid width has been stored. The width is the distance
            // from the start point to each side of the base and to the back of the rounded end.
            get { return (this._width ?? 29); }
            set
            {
                // NaN, zero and negative values are dropped silently, so the previous width stays
                // in effect. For example, setting -5 on a fresh instance still reads 29.
                if (!Functions.isNaN(value) && (value > 0))
                    this._width = (value);
            }
        }
        private double? _width = (double?)null;

        /// <summary>
        /// Gets or sets the end offset of the line.
        /// </summary>
        public double? endOffset
        {
            get { return this._endOffset; }
            set { this._endOffset = value; }
        }
        /// <summary>
        /// Null or zero both mean the default tip offset of 6 used by buildGaugePath and
        /// _getBoundingRectangle.
        /// </summary>
        private double? _endOffset = (double?)null;

        /// <summary>
        /// Initializes a new instance of the _LineGaugeAnnotation class.
        /// </summary>
        /// <param name="width">The width of the line.</param>
        /// <param name="endOffset">The end offset of the line.</param>
        public _LineGaugeAnnotation(double? width = (double?)null, double? endOffset = (double?)null)
        {
            // Only a supplied width goes through the setter, so an omitted width keeps the 29
            // default. endOffset is stored as given, null included.
            if (width.HasValue)
                this.width = width.Value;
            this.endOffset = endOffset;
        }

        /// <summary>
        /// Builds a closed outline. It moves to the tip, draws a line to one side of the base, and
        /// draws a quadratic curve through a control point to the back point behind start. A smooth
        /// quadratic then continues to the opposite side, and the path closes back to the tip.
        /// Returns null when start equals end.
        /// </summary>
        private IPath buildGaugePath(IPoint start, IPoint end, double? offset)
        {
            double lineWidth = default(double);
            IVector2d tip = default(IVector2d), side = default(IVector2d), control = default(IVector2d), back = default(IVector2d), otherSide = default(IVector2d);
            List<IPathCommand> commands = default(List<IPathCommand>);
            IPathCommandBuilder builder = default(IPathCommandBuilder);
            IQuadraticCurveToPathCommand curve = default(IQuadraticCurveToPathCommand);
            IVector2d direction = _Vector2dFactory._buildVector(end.x - start.x, end.y - start.y);
            IVector2d normal;
            // Null and zero are treated alike here, and the replacement only affects this call.
            if ((!offset.HasValue || offset == 0))
                offset = 6;
            // A zero-length line has no direction to build a normal from, so no shape is produced.
            if (start.equalsWith(end))
                return null;
            // Rotating (dx, dy) to (dy, -dx) gives a perpendicular. For a line from (0,0) to
            // (10,0) the normal is (0,-10) and its reverse is (0,10), so the two base sides fall
            // on opposite sides of the line.
            normal = _Vector2dFactory._buildVector(direction._y, -direction._x);
            lineWidth = this.width;
            // The tip is taken from end along the reversed direction by offset, so the point of
            // the gauge stops short of the end point.
            tip = _Vector2dUtility._endPoint(end.x, end.y, direction._reverse(), offset.Value);
            side = _Vector2dUtility._endPoint(start.x, start.y, normal, lineWidth);
            // The control point is the side point moved lineWidth further along the reversed
            // direction, which bends the curve round behind the start point.
            control = _Vector2dUtility._endPoint(side._x, side._y, direction._reverse(), lineWidth);
            back = _Vector2dUtility._endPoint(start.x, start.y, direction._reverse(), lineWidth);
            otherSide = _Vector2dUtility._endPoint(start.x, start.y, normal._reverse(), lineWidth);
            commands = new List<IPathCommand>();
            builder = _PathCommandBuilder._defaultPathCommandBuilder;
            commands.push(builder._buildMoveToPathCommand(tip._x, tip._y, false));
            commands.push(builder._buildLineToPathCommand(side._x, side._y, false));
            curve = builder._buildQuadraticCurveToPathCommand(control._x, control._y, back._x, back._y, false);
            commands.push(curve);
            // A smooth quadratic reflects the previous curve's control point about the current pen
            // position, in the SVG sense. It reads that position from the commands pushed so far,
            // so the first curve must already be in the list.
            commands.push(builder._buildSmoothQuadraticCurveToPathCommand(
                otherSide._x,
                otherSide._y,
                curve,
                _PathCommandUtility._getPathCommandsCurrentX(commands),
                _PathCommandUtility._getPathCommandsCurrentY(commands), false));
            commands.push(builder._buildClosePathCommand());

            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

        /// <summary>
        /// Draws nothing when there is no line transform info, when either endpoint is missing, or
        /// when the endpoints coincide.
        /// </summary>
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            ILineTransformInfo info = this._getLineTransformInfo();
            if ((info == null))
                return;

            IPoint start = info._getStart();
            IPoint end = info._getEnd();
            if (((start != null) && (end != null)))
            {
                // The outline is filled with the nonzero rule using butt caps and miter joins.
                IPath path = this.buildGaugePath(start, end, this.endOffset);
                if ((path != null))
                    render.drawPath(
                        path,
                        PathFillType.Nonzero,
                        LineCap.Butt,
                        LineJoin.Miter,
                        null,
                        null);
            }
        }

        /// <summary>
        /// Builds the box from the same tip, side, back and opposite-side points that
        /// buildGaugePath uses. It repeats that method's default offset and zero-length rule so the
        /// two stay in step.
        /// </summary>
        public override IRectangle _getBoundingRectangle()
        {
            IPoint end = default(IPoint);
            IVector2d direction = default(IVector2d), normal = default(IVector2d);
            double offset = default(double), lineWidth = default(double);
            List<IVector2d> points = default(List<IVector2d>);
            List<double> xs = default(List<double>), ys = default(List<double>);
            double left = default(double), top = default(double), rectWidth = default(double), rectHeight = default(double);
            ILineTransformInfo info = this._getLineTransformInfo();
            if ((info != null))
            {
                if (((info._getStart() != null)
                    && (info._getEnd() != null)))
                {
                    IPoint start = info._getStart();
                    end = info._getEnd();
                    direction = _Vector2dFactory._buildVector(end.x - start.x, end.y - start.y);
                    // Same default as buildGaugePath: null or zero becomes 6.
                    offset = ((this.endOffset.HasValue && (this.endOffset != 0)) ? this.endOffset.Value : 6);
                    if (start.equalsWith(end))
                        return null;
                    normal = _Vector2dFactory._buildVector(direction._y, -direction._x);
                    lineWidth = this.width;
                    points = new List<IVector2d>() { _Vector2dUtility._endPoint(end.x, end.y, direction._reverse(), offset), _Vector2dUtility._endPoint(start.x, start.y, normal, lineWidth), _Vector2dUtility._endPoint(start.x, start.y, direction._reverse(), lineWidth), _Vector2dUtility._endPoint(start.x, start.y, normal._reverse(), lineWidth) };
                    xs = points.map(p => p._x);
                    ys = points.map(p => p._y);
                    // The box spans from the smallest to the largest coordinate. If the four x
                    // values were 4, 0, -29 and 0, left would be -29 and rectWidth 33.
                    left = Math.min(xs.toArray());
                    top = Math.min(ys.toArray());
                    rectWidth = (Math.max(xs.toArray()) - left);
                    rectHeight = (Math.max(ys.toArray()) - top);
                    return DrawingFactory.buildRectangle(left, top, rectWidth, rectHeight);
                }
            }
            // Null also results when the transform info or either endpoint is missing.
            return null;
        }
    }
}
