// Copies kept out of the build, moved unchanged from PaletteItemOption.DefaultImpl.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base for both arc forms: holds the radii and rotation they share and fixes the type to Arc,
    /// while subclasses add their own geometry, clone and equality.
    /// </summary>
    public abstract class _ArcPathCommand : IArcPathCommand
    {
        /// <summary>
        /// Set once in the constructor, so every arc command reports PathCommandType.Arc.
        /// </summary>
        private readonly PathCommandType _type;
        private readonly double _rx;
        private readonly double _ry;
        private readonly double _rotation;

        /// <summary>
        /// Values are stored as given, with no range checks on radii or rotation.
        /// </summary>
        public _ArcPathCommand(
            double rx,
            double ry,
            double rotation)
        {
            this._type = PathCommandType.Arc;
            this._rx = rx;
            this._ry = ry;
            this._rotation = rotation;
        }

        public PathCommandType type => _type;

        public double rx => _rx;

        public double ry => _ry;

        public double rotation => _rotation;

        /// <summary>
        /// Subclasses below return a new instance of their own concrete class carrying the same
        /// values.
        /// </summary>
        public abstract IPathCommand clone();

        /// <summary>
        /// Subclasses below accept only their own concrete class, so a canvas arc never equals an
        /// SVG arc even with identical radii and rotation.
        /// </summary>
        public abstract bool equalsWith(IPathCommand other);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Canvas-style arc given by centre, start angle, sweep angle and direction, on top of the base
    /// radii and rotation.
    /// </summary>
    public class _CanvasArcPathCommand : _ArcPathCommand, ICanvasArcPathCommand
    {
        private readonly double _cx;
        private readonly double _cy;
        private readonly double _startAngle;
        private readonly double _sweepAngle;
        /// <summary>
        /// Direction is kept as an int flag, and equalsWith compares it as an int.
        /// </summary>
        private readonly int _counterclockwise;

        /// <summary>
        /// x and y become the centre exposed as cx and cy.
        /// </summary>
        public _CanvasArcPathCommand(double rx, double ry, double rotation, double x, double y, double startAngle, double sweepAngle, int counterclockwise)
            : base(rx, ry, rotation)
        {
            this._cx = x;
            this._cy = y;
            this._startAngle = startAngle;
            this._sweepAngle = sweepAngle;
            this._counterclockwise = counterclockwise;
        }

        public double cx => _cx;

        public double cy => _cy;

        public double startAngle => _startAngle;

        public double sweepAngle => _sweepAngle;

        public int counterclockwise => _counterclockwise;

        /// <summary>
        /// Copies every value into a new command, so the clone equals the original under equalsWith
        /// while being a separate object.
        /// </summary>
        public override IPathCommand clone()
        {
            return new _CanvasArcPathCommand(rx, ry, rotation, cx, cy, startAngle, sweepAngle, counterclockwise);
        }

        /// <summary>
        /// Null never matches and the same reference always does; otherwise other must be a
        /// _CanvasArcPathCommand with all eight values equal under ==.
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

            // Doubles are compared exactly, so a field computed as 0.1 + 0.2 does not match 0.3,
            // and a NaN in any field makes two separate commands unequal.
            return other is _CanvasArcPathCommand && rx == (other as _CanvasArcPathCommand).rx && sweepAngle == (other as _CanvasArcPathCommand).sweepAngle && rotation == (other as _CanvasArcPathCommand).rotation && startAngle == (other as _CanvasArcPathCommand).startAngle && cy == (other as _CanvasArcPathCommand).cy && ry == (other as _CanvasArcPathCommand).ry && cx == (other as _CanvasArcPathCommand).cx && counterclockwise == (other as _CanvasArcPathCommand).counterclockwise;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// SVG-style arc: radii and rotation plus the large-arc and sweep flags and the end point.
    /// </summary>
    public class _SvgArcPathCommand : _ArcPathCommand, ISvgArcPathCommand
    {
        private readonly int _largeArcFlag;
        private readonly int _sweepFlag;
        private readonly double _x;
        private readonly double _y;

        /// <summary>
        /// ex and ey are stored as the end point exposed through x and y.
        /// </summary>
        public _SvgArcPathCommand(
            double rx,
            double ry,
            double rotation,
            int largeArcFlag,
            int sweepFlag,
            double ex,
            double ey)
            : base(rx, ry, rotation)
        {
            this._largeArcFlag = largeArcFlag;
            this._sweepFlag = sweepFlag;
            this._x = ex;
            this._y = ey;
        }

        public int largeArcFlag => _largeArcFlag;

        public int sweepFlag => _sweepFlag;

        public double x => _x;

        public double y => _y;

        /// <summary>
        /// New command with the same radii, rotation, flags and end point.
        /// </summary>
        public override IPathCommand clone()
        {
            return new _SvgArcPathCommand(rx, ry, rotation, largeArcFlag, sweepFlag, x, y);
        }

        /// <summary>
        /// Same checks as the canvas arc: null gives false, the same reference gives true, then
        /// exact class and exact == on all seven values.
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

            return other is _SvgArcPathCommand && rx == (other as _SvgArcPathCommand).rx && sweepFlag == (other as _SvgArcPathCommand).sweepFlag && rotation == (other as _SvgArcPathCommand).rotation && ry == (other as _SvgArcPathCommand).ry && x == (other as _SvgArcPathCommand).x && largeArcFlag == (other as _SvgArcPathCommand).largeArcFlag && y == (other as _SvgArcPathCommand).y;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Cubic curve command: two control points followed by the end point, in that constructor
    /// order.
    /// </summary>
    public class _CurveToPathCommand : ICurveToPathCommand
    {
        private readonly PathCommandType _type;
        private readonly double _cpx1;
        private readonly double _cpy1;
        private readonly double _cpx2;
        private readonly double _cpy2;
        private readonly double _x;
        private readonly double _y;

        public _CurveToPathCommand(
            double cpx1,
            double cpy1,
            double cpx2,
            double cpy2,
            double x,
            double y)
        {
            // Type is fixed per class and not compared in equalsWith, because the class check
            // there already implies it.
            this._type = PathCommandType.CurveTo;
            this._cpx1 = cpx1;
            this._cpy1 = cpy1;
            this._cpx2 = cpx2;
            this._cpy2 = cpy2;
            this._x = x;
            this._y = y;
        }

        public PathCommandType type => _type;

        public double cpx1 => _cpx1;

        public double cpy1 => _cpy1;

        public double cpx2 => _cpx2;

        public double cpy2 => _cpy2;

        public double x => _x;

        public double y => _y;

        public IPathCommand clone()
        {
            // New command with the same two control points and end point.
            return new _CurveToPathCommand(cpx1, cpy1, cpx2, cpy2, x, y);
        }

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

            // Equal only to another _CurveToPathCommand whose two control points and end point
            // match exactly.
            return other is _CurveToPathCommand && cpx1 == (other as _CurveToPathCommand).cpx1 && cpy1 == (other as _CurveToPathCommand).cpy1 && cpx2 == (other as _CurveToPathCommand).cpx2 && cpy2 == (other as _CurveToPathCommand).cpy2 && x == (other as _CurveToPathCommand).x && y == (other as _CurveToPathCommand).y;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Straight segment to a single point, typed LineTo.
    /// </summary>
    public class _LineToPathCommand : ILineToPathCommand
    {
        private readonly PathCommandType _type;
        private readonly double _x;
        private readonly double _y;

        public _LineToPathCommand(double x, double y)
        {
            this._type = PathCommandType.LineTo;
            this._x = x;
            this._y = y;
        }

        public PathCommandType type => _type;

        public double x => _x;

        public double y => _y;

        public IPathCommand clone()
        {
            // New command at the same point.
            return new _LineToPathCommand(x, y);
        }

        /// <summary>
        /// Null never matches, the same reference always does, otherwise the class and both
        /// coordinates must match exactly.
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

            return other is _LineToPathCommand && x == (other as _LineToPathCommand).x && y == (other as _LineToPathCommand).y;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Holds a single point like _LineToPathCommand but reports MoveTo, and the two classes never
    /// compare equal even at the same coordinates.
    /// </summary>
    public class _MoveToPathCommand : IMoveToPathCommand
    {
        private readonly PathCommandType _type;
        private readonly double _x;
        private readonly double _y;

        public _MoveToPathCommand(double x, double y)
        {
            this._type = PathCommandType.MoveTo;
            this._x = x;
            this._y = y;
        }

        public PathCommandType type => _type;

        public double x => _x;

        public double y => _y;

        public IPathCommand clone()
        {
            return new _MoveToPathCommand(x, y);
        }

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

            return other is _MoveToPathCommand && x == (other as _MoveToPathCommand).x && y == (other as _MoveToPathCommand).y;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Quadratic curve command: one control point followed by the end point.
    /// </summary>
    public class _QuadraticCurveToPathCommand : IQuadraticCurveToPathCommand
    {
        private readonly PathCommandType _type;
        private readonly double _cpx;
        private readonly double _cpy;
        private readonly double _x;
        private readonly double _y;

        public _QuadraticCurveToPathCommand(
            double cpx,
            double cpy,
            double x,
            double y)
        {
            this._type = PathCommandType.QuadraticCurveTo;
            this._cpx = cpx;
            this._cpy = cpy;
            this._x = x;
            this._y = y;
        }

        public PathCommandType type => _type;

        public double cpx => _cpx;

        public double cpy => _cpy;

        public double x => _x;

        public double y => _y;

        public IPathCommand clone()
        {
            return new _QuadraticCurveToPathCommand(cpx, cpy, x, y);
        }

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

            // Equal only to another _QuadraticCurveToPathCommand with the same control point and
            // end point.
            return other is _QuadraticCurveToPathCommand && cpx == (other as _QuadraticCurveToPathCommand).cpx && cpy == (other as _QuadraticCurveToPathCommand).cpy && x == (other as _QuadraticCurveToPathCommand).x && y == (other as _QuadraticCurveToPathCommand).y;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Shared comparers for single path commands and for arrays of them.
    /// </summary>
    public class _PathCommandEqualityComparer : _ObjectEqualityComparer<IPathCommand>
    {
        /// <summary>
        /// Must stay above the array comparer: static initializers run in textual order, so moving
        /// it below would pass null to the array comparer.
        /// </summary>
        public static readonly _PathCommandEqualityComparer _pathCommandEqualityComparer =
            new _PathCommandEqualityComparer();

        /// <summary>
        /// Array comparer that compares elements with the single-command comparer above.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IPathCommand> _pathCommandArrayEqualityComparer = new
            _ArrayEqualityComparer<IPathCommand>(
                _pathCommandEqualityComparer);
    }
}
