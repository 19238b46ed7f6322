/*
 * Tests for candidate positions of radial bar data labels, plus a holder for one candidate. Each
 * condition's isValidPosition takes the label being placed and a _ValidateInformation carrying the
 * candidate (posInfo), the pie center, the direction and layout options, and says whether the
 * candidate is acceptable. The angular tests use the sign of the sine of an angle difference, so
 * they only tell on which side of a reference direction a candidate lies. The group-items
 * conditions reject candidates that break order against a label list or overlap any label in it.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Accepts a candidate only when its angle lies beyond a bound: the start point's angle seen
    /// from the reference point, moved one step further in the layout direction.
    /// </summary>
    public class _GroupBoundCondition : ICondition
    {
        private readonly IPoint _center;
        private readonly double _step;
        public _GroupBoundCondition(IPoint referPoint, double angleStep)
        {
            // A zero or negative step would not move the bound forward in the layout direction, so
            // both cases are rejected.
            if (referPoint == null)
            {
                throw new AssertError(ErrorCode.groupBoundCondition_referPointIsInvalid);
            }
            if (angleStep <= 0)
            {
                throw new AssertError(ErrorCode.groupBoundCondition_angleIsInvalid, angleStep);
            }
            this._center = referPoint;
            this._step = angleStep;
        }
        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            var startPoint = target._startPoint;
            bool clockwise = validateInformation.clockwise;
            var centerToStart = this._center;

            double referAngle;
            // When the start point is level with the reference point, the bound comes from the
            // label's own angle, offset by a tenth of the layout's angle range. For example, with
            // a range of 1.0 and a label angle of 0.5, clockwise gives 0.6 and counterclockwise
            // gives 0.4.
            if (centerToStart.y == startPoint.y)
            {
                const int delta = 10;
                double midAngle = target.angle();
                double angleRange = validateInformation.layoutOption.angleRange / delta;
                double minAngle = midAngle - angleRange;
                double maxAngle = midAngle + angleRange;

                //Faking one middle point to make this algorithm work
                //three points are: start point, fake middle point, end Point

                //.-_
                //|   -_
                //|      -.
                referAngle = clockwise ? maxAngle : minAngle;
            }
            else
            {
                referAngle = _LayoutHelper.__getAngleByPoints(this._center, startPoint);
            }

            if (clockwise)
            {
                referAngle += this._step;
            }
            else
            {
                referAngle -= this._step;
            }

            // A positive sine means the candidate is ahead when clockwise and a negative one means
            // it is ahead when counterclockwise. An exactly zero sine is rejected.
            var product = Math.sin(validateInformation.posInfo.angle - referAngle);
            if (product == 0)
            {
                return false;
            }
            return clockwise == (product > 0);
        }
    }

    /// <summary>
    /// Keeps a candidate on the same side of a fixed dividing angle as the label's own angle.
    /// </summary>
    public class _MiddleCondition : ICondition
    {
        private readonly double _angle;
        public _MiddleCondition(double angle)
        {
            this._angle = angle;
        }

        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            // Labels with connecting lines are measured from their connection point and other
            // labels from their rectangle's center, relative to the pie center.
            var product = Math.sin(_LayoutHelper.__getAngleByPoints(
                target.needConnectingLines() ? validateInformation.posInfo.connectionPoint : validateInformation.posInfo.rotatedRectangle.center,
                validateInformation.pieCenter) - this._angle);
            return (product > 0) == (Math.sin(target.angle() - this._angle) > 0);
        }
    }

    /// <summary>
    /// Requires order against the given labels, checked with the direction fixed to true, and no
    /// overlap with any of them.
    /// </summary>
    public class _PlacedGroupItemsCondition : ICondition
    {
        private readonly List<_RadialBarDataLabelViewEx> _checkLabels;
        public _PlacedGroupItemsCondition(List<_RadialBarDataLabelViewEx> checkLabels)
        {
            this._checkLabels = checkLabels;
        }

        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            if (target._isInOrder(
                validateInformation.posInfo,
                this._checkLabels, 
                validateInformation.pieCenter, 
                true))
            {
                return (target.intersectWith(validateInformation.posInfo,
                    this._checkLabels) ? 1 : 0) == 0;
            }

            return false;
        }
    }

    /// <summary>
    /// Same as _PlacedGroupItemsCondition, except that the order check follows the direction in the
    /// validation information.
    /// </summary>
    public class _PushGroupItemsCondition : ICondition
    {
        private readonly List<_RadialBarDataLabelViewEx> _checkLabels;
        public _PushGroupItemsCondition(List<_RadialBarDataLabelViewEx> checkLabels)
        {
            this._checkLabels = checkLabels;
        }

        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            if (target._isInOrder(
                validateInformation.posInfo,
                this._checkLabels,
                validateInformation.pieCenter,
                validateInformation.clockwise))
            {
                return (target.intersectWith(
                    validateInformation.posInfo,
                    this._checkLabels) ? 1 : 0) == 0;
            }

            return false;
        }
    }

    /// <summary>
    /// Plain holder for one candidate placement. The conditions above read its angle, connection
    /// point and rotated rectangle.
    /// </summary>
    public class _LabelPositionInformation
    {
        private _RectangleShape _rotatedRectangle;
        private List<IPoint> _linePoints;
        private IPoint _connectionPoint;
        private double _radius;
        private double _angle;

        public _RectangleShape rotatedRectangle
        {
            get { return this._rotatedRectangle; }
            set { this._rotatedRectangle = value; }
        }

        public List<IPoint> linePoints
        {
            get { return this._linePoints; }
            set { this._linePoints = value; }
        }

        public IPoint connectionPoint
        {
            get { return this._connectionPoint; }
            set { this._connectionPoint = value; }
        }

        public double radius
        {
            get { return this._radius; }
            set { this._radius = value; }
        }

        public double angle
        {
            get { return this._angle; }
            set { this._angle = value; }
        }
    }
}
