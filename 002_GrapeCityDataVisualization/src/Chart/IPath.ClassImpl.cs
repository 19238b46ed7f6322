/*
 * Defines immutable path-segment values for move, line, cubic curve, quadratic curve and two arc
 * forms, each a class implementing its own command interface. Every value is fixed in the
 * constructor and read back through getters, so an instance never changes after creation. clone
 * rebuilds a command by passing its getters back into the same constructor. equalsWith checks for
 * null, then for the same instance, then for the other object's class, and finally compares every
 * stored number with exact `!=`. At the end, a comparer class holds two shared static comparers
 * for single commands and arrays of them.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Shared base for the two arc forms, holding the radii and rotation that both use; each
    /// subclass supplies its own clone and equalsWith.
    /// </summary>
    public abstract class _ArcPathCommand : IArcPathCommand
    {
        /// <summary>
        /// Both arc subclasses report PathCommandType.Arc, so `type` cannot tell a canvas arc from
        /// an SVG arc; equalsWith in each subclass tells them apart by runtime class instead.
        /// </summary>
        private readonly PathCommandType _type = PathCommandType.Arc;
        private readonly double _rx;
        private readonly double _ry;
        private readonly double _rotation;

        /// <summary>
        /// Abstract so each arc subclass can copy its own extra fields; the base alone cannot build
        /// a complete command.
        /// </summary>
        public abstract IPathCommand clone();

        public PathCommandType type
        {
            get
            {
                return _type;
            }
        }

        public double rx
        {
            get
            {
                return _rx;
            }
        }

        public double ry
        {
            get
            {
                return _ry;
            }
        }

        public double rotation
        {
            get
            {
                return _rotation;
            }
        }

        /// <summary>
        /// Called from the subclass constructors through `base(...)`, which is the only place rx,
        /// ry and rotation are assigned.
        /// </summary>
        public _ArcPathCommand(double rx, double ry, double rotation)
        {
            this._rx = rx;
            this._ry = ry;
            this._rotation = rotation;
        }

        /// <summary>
        /// Each subclass compares both these inherited values and its own fields, so two arcs of
        /// different subclasses never compare equal even when rx, ry and rotation match.
        /// </summary>
        public abstract bool equalsWith(IPathCommand other);
    }

    /// <summary>
    /// Arc given by a centre point, a start angle and a sweep angle, plus the inherited radii and
    /// rotation.
    /// </summary>
    public class _CanvasArcPathCommand : _ArcPathCommand, ICanvasArcPathCommand
    {
        private readonly double _x;
        private readonly double _y;
        private readonly double _startAngle;
        private readonly double _sweepAngle;
        /// <summary>
        /// Stored as an int rather than a bool and compared by exact value in equalsWith, so for
        /// example 1 and 2 count as different commands.
        /// </summary>
        private readonly int _counterclockwise;

        public double cx
        {
            get
            {
                return _x;
            }
        }

        public double cy
        {
            get
            {
                return _y;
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

        public int counterclockwise
        {
            get
            {
                return _counterclockwise;
            }
        }

        /// <summary>
        /// The first three arguments go to the base; the argument order here must match the order
        /// clone uses, or a copy would swap values.
        /// </summary>
        public _CanvasArcPathCommand(double rx, double ry, double rotation, double x, double y, double startAngle, double sweepAngle, int counterclockwise) : base(rx, ry, rotation)
        {
            this._x = x;
            this._y = y;
            this._startAngle = startAngle;
            this._sweepAngle = sweepAngle;
            this._counterclockwise = counterclockwise;
        }

        /// <summary>
        /// Gives a new instance with equal values, so for example a command built from (5, 5, 0,
        /// 10, 20, 0, 90, 0) yields a copy for which equalsWith returns true and reference equality
        /// returns false.
        /// </summary>
        public override IPathCommand clone()
        {
            return new _CanvasArcPathCommand(rx, ry, rotation, cx, cy, startAngle, sweepAngle, counterclockwise);
        }

        /// <summary>
        /// Returns true only when all eight values match exactly, the three inherited ones
        /// included.
        /// </summary>
        public override bool equalsWith(IPathCommand other)
        {
            if (other == null)
            {
                return false;
            }

            // Reference comparison, because the shown classes define no == operator; it also lets
            // an instance equal itself when a field is NaN, which the field checks below would
            // reject since NaN != NaN is true.
            if (this == other)
            {
                return true;
            }
            else 
            {
                // Rejects any IPathCommand that is not a canvas arc, including an SVG arc, before
                // the casts below read its fields.
                if (!(other is _CanvasArcPathCommand))
                {
                    return false;
                }

                // Exact double comparison with no tolerance: 1.0 and 1.0000001 differ, while 0.0
                // and -0.0 count as equal.
                if (rx != (other as _CanvasArcPathCommand).rx)
                {
                    return false;
                }

                if (ry != (other as _CanvasArcPathCommand).ry)
                {
                    return false;
                }

                if (rotation != (other as _CanvasArcPathCommand).rotation)
                {
                    return false;
                }

                if (cx != (other as _CanvasArcPathCommand).cx)
                {
                    return false;
                }

                if (cy != (other as _CanvasArcPathCommand).cy)
                {
                    return false;
                }

                if (startAngle != (other as _CanvasArcPathCommand).startAngle)
                {
                    return false;
                }

                if (sweepAngle != (other as _CanvasArcPathCommand).sweepAngle)
                {
                    return false;
                }

                if (counterclockwise != (other as _CanvasArcPathCommand).counterclockwise)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Arc given in endpoint form: an end point plus two flags that choose among the possible arcs
    /// through it, with the radii and rotation from the base.
    /// </summary>
    public class _SvgArcPathCommand : _ArcPathCommand, ISvgArcPathCommand
    {
        private readonly int _largeArcFlag;
        private readonly int _sweepFlag;
        private readonly double _x;
        private readonly double _y;

        public int largeArcFlag
        {
            get
            {
                return _largeArcFlag;
            }
        }

        public int sweepFlag
        {
            get
            {
                return _sweepFlag;
            }
        }

        public double x
        {
            get
            {
                return _x;
            }
        }

        public double y
        {
            get
            {
                return _y;
            }
        }

        /// <summary>
        /// The end point arrives as ex and ey and is exposed as x and y; clone passes x and y back
        /// in these positions.
        /// </summary>
        public _SvgArcPathCommand(double rx, double ry, double rotation, int largeArcFlag, int sweepFlag, double ex, double ey) : base(rx, ry, rotation)
        {
            this._largeArcFlag = largeArcFlag;
            this._sweepFlag = sweepFlag;
            this._x = ex;
            this._y = ey;
        }

        /// <summary>
        /// Copies the flags and end point along with the base values, so the copy compares equal to
        /// the original under equalsWith.
        /// </summary>
        public override IPathCommand clone()
        {
            return new _SvgArcPathCommand(rx, ry, rotation, largeArcFlag, sweepFlag, x, y);
        }

        /// <summary>
        /// Same pattern as the canvas arc, over seven values; both flags are compared as exact
        /// ints.
        /// </summary>
        public override bool equalsWith(IPathCommand other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }
            else
            {
                // An instance of _CanvasArcPathCommand fails this check, so an SVG arc and a
                // canvas arc never match each other.
                if (!(other is _SvgArcPathCommand))
                {
                    return false;
                }

                if (rx != (other as _SvgArcPathCommand).rx)
                {
                    return false;
                }

                if (ry != (other as _SvgArcPathCommand).ry)
                {
                    return false;
                }

                if (rotation != (other as _SvgArcPathCommand).rotation)
                {
                    return false;
                }

                if (largeArcFlag != (other as _SvgArcPathCommand).largeArcFlag)
                {
                    return false;
                }

                if (sweepFlag != (other as _SvgArcPathCommand).sweepFlag)
                {
                    return false;
                }

                if (x != (other as _SvgArcPathCommand).x)
                {
                    return false;
                }

                if (y != (other as _SvgArcPathCommand).y)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Cubic curve segment with two control points and an end point; `type` is fixed to CurveTo.
    /// </summary>
    public class _CurveToPathCommand : ICurveToPathCommand
    {
        private readonly PathCommandType _type = PathCommandType.CurveTo;
        private readonly double _cpx1;
        private readonly double _cpy1;
        private readonly double _cpx2;
        private readonly double _cpy2;
        private readonly double _x;
        private readonly double _y;

        public PathCommandType type
        {
            get
            {
                return _type;
            }
        }

        public double cpx1
        {
            get
            {
                return _cpx1;
            }
        }

        public double cpy1
        {
            get
            {
                return _cpy1;
            }
        }

        public double cpx2
        {
            get
            {
                return _cpx2;
            }
        }

        public double cpy2
        {
            get
            {
                return _cpy2;
            }
        }

        public double x
        {
            get
            {
                return _x;
            }
        }

        public double y
        {
            get
            {
                return _y;
            }
        }

        /// <summary>
        /// Arguments go first control point, second control point, end point; clone relies on this
        /// same order.
        /// </summary>
        public _CurveToPathCommand(double cpx1, double cpy1, double cpx2, double cpy2, double x, double y)
        {
            this._cpx1 = cpx1;
            this._cpy1 = cpy1;
            this._cpx2 = cpx2;
            this._cpy2 = cpy2;
            this._x = x;
            this._y = y;
        }

        /// <summary>
        /// Passes the six getters back in constructor order to make an independent instance with
        /// the same values.
        /// </summary>
        public IPathCommand clone()
        {
            return new _CurveToPathCommand(cpx1, cpy1, cpx2, cpy2, x, y);
        }

        /// <summary>
        /// Equal only to another cubic curve whose six coordinates all match exactly; a quadratic
        /// curve with the same end point is rejected by the class check.
        /// </summary>
        public bool equalsWith(IPathCommand other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }
            else
            {
                // Guards the `as` casts below, which would yield null for any other command class.
                if (!(other is _CurveToPathCommand))
                {
                    return false;
                }

                if (cpx1 != (other as _CurveToPathCommand).cpx1)
                {
                    return false;
                }

                if (cpy1 != (other as _CurveToPathCommand).cpy1)
                {
                    return false;
                }

                if (cpx2 != (other as _CurveToPathCommand).cpx2)
                {
                    return false;
                }

                if (cpy2 != (other as _CurveToPathCommand).cpy2)
                {
                    return false;
                }

                if (x != (other as _CurveToPathCommand).x)
                {
                    return false;
                }

                if (y != (other as _CurveToPathCommand).y)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Straight segment to a single point; `type` is fixed to LineTo.
    /// </summary>
    public class _LineToPathCommand : ILineToPathCommand
    {
        private readonly PathCommandType _type = PathCommandType.LineTo;
        private readonly double _x;
        private readonly double _y;

        public PathCommandType type
        {
            get
            {
                return _type;
            }
        }

        public double x
        {
            get
            {
                return _x;
            }
        }

        public double y
        {
            get
            {
                return _y;
            }
        }

        /// <summary>
        /// Only the target point is stored, so two line commands with the same point are
        /// interchangeable under equalsWith.
        /// </summary>
        public _LineToPathCommand(double x, double y)
        {
            this._x = x;
            this._y = y;
        }

        /// <summary>
        /// With only two values to copy, the copy equals the original whenever neither coordinate
        /// is NaN.
        /// </summary>
        public IPathCommand clone()
        {
            return new _LineToPathCommand(this.x, this.y);
        }

        /// <summary>
        /// A move command to the same point holds the same two numbers but fails the class check,
        /// so line and move commands never compare equal.
        /// </summary>
        public bool equalsWith(IPathCommand other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }
            else
            {
                if (!(other is _LineToPathCommand))
                {
                    return false;
                }

                if (this.x != (other as _LineToPathCommand).x)
                {
                    return false;
                }

                if (this.y != (other as _LineToPathCommand).y)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Start of a new sub-path at a point; it holds the same two fields as a line command and
    /// differs only in class and `type`.
    /// </summary>
    public class _MoveToPathCommand : IMoveToPathCommand
    {
        private readonly PathCommandType _type = PathCommandType.MoveTo;
        private readonly double _x;
        private readonly double _y;

        public PathCommandType type
        {
            get
            {
                return _type;
            }
        }

        public double x
        {
            get
            {
                return this._x;
            }
        }

        public double y
        {
            get
            {
                return this._y;
            }
        }

        public _MoveToPathCommand(double x, double y)
        {
            this._x = x;
            this._y = y;
        }

        public IPathCommand clone()
        {
            return new _MoveToPathCommand(this.x, this.y);
        }

        /// <summary>
        /// Compares class first, then x and y exactly; for example (3, 4) equals another (3, 4)
        /// move but not a (3, 4) line.
        /// </summary>
        public bool equalsWith(IPathCommand other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }
            else
            {
                if (!(other is _MoveToPathCommand))
                {
                    return false;
                }

                if (this.x != (other as _MoveToPathCommand).x)
                {
                    return false;
                }

                if (this.y != (other as _MoveToPathCommand).y)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Quadratic curve segment with one control point and an end point; `type` is fixed to
    /// QuadraticCurveTo.
    /// </summary>
    public class _QuadraticCurveToPathCommand : IQuadraticCurveToPathCommand
    {
        private readonly PathCommandType _type = PathCommandType.QuadraticCurveTo;
        private readonly double _cpx;
        private readonly double _cpy;
        private readonly double _x;
        private readonly double _y;

        public PathCommandType type
        {
            get
            {
                return _type;
            }
        }

        public double cpx
        {
            get
            {
                return _cpx;
            }
        }

        public double cpy
        {
            get
            {
                return _cpy;
            }
        }

        public double x
        {
            get
            {
                return _x;
            }
        }

        public double y
        {
            get
            {
                return _y;
            }
        }

        public _QuadraticCurveToPathCommand(double cpx, double cpy, double x, double y)
        {
            this._cpx = cpx;
            this._cpy = cpy;
            this._x = x;
            this._y = y;
        }

        public IPathCommand clone()
        {
            return new _QuadraticCurveToPathCommand(cpx, cpy, x, y);
        }

        /// <summary>
        /// Checks the control point before the end point; any mismatch returns false at once
        /// without reading the remaining fields.
        /// </summary>
        public bool equalsWith(IPathCommand other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }
            else
            {
                if (!(other is _QuadraticCurveToPathCommand))
                {
                    return false;
                }

                if (cpx != (other as _QuadraticCurveToPathCommand).cpx)
                {
                    return false;
                }

                if (cpy != (other as _QuadraticCurveToPathCommand).cpy)
                {
                    return false;
                }

                if (x != (other as _QuadraticCurveToPathCommand).x)
                {
                    return false;
                }

                if (y != (other as _QuadraticCurveToPathCommand).y)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Subclass of the generic comparer bound to IPathCommand, used only to expose the two shared
    /// static instances below.
    /// </summary>
    public class _PathCommandEqualityComparer : _ObjectEqualityComparer<IPathCommand>
    {
        public _PathCommandEqualityComparer()
        {
        }

        /// <summary>
        /// Shared instance so callers reuse one comparer instead of building a new one each time.
        /// </summary>
        public static readonly _PathCommandEqualityComparer _pathCommandEqualityComparer = new _PathCommandEqualityComparer();

        /// <summary>
        /// Built from the single-command comparer above, so it must be declared after it: static
        /// fields initialize in declaration order, and swapping the lines would pass null to this
        /// constructor.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IPathCommand> _pathCommandArrayEqualityComparer = new _ArrayEqualityComparer<IPathCommand>(_pathCommandEqualityComparer);
    }
}
