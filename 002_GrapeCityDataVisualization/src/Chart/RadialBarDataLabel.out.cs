// Copies kept out of the build, moved unchanged from RadialBarDataLabel.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Accepts a label position only when it lies on the allowed side of a boundary angle, which is
	/// derived from the reference point and then moved by the angle step.
	/// </summary>
	public class _GroupBoundCondition : ICondition
	{
		private readonly IPoint _referPoint;
		private readonly double _angleStep;
		public _GroupBoundCondition(IPoint referPoint, double angleStep)
		{
			// Null reference points and steps of zero or less raise AssertError, so every instance
			// holds a point and a positive step.
			if (referPoint == null)
			{
				throw new AssertError(ErrorCode.NullArgument);
			}
			if (angleStep <= 0)
			{
				throw new AssertError(ErrorCode.ArgMustbeNumberAndGreaterThanZero, angleStep);
			}
			this._referPoint = referPoint;
			this._angleStep = angleStep;
		}
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			var referPoint = this._referPoint;
			var clockwise = validateInformation.clockwise;
			var startPoint = target._startPoint;
			double cursor;
			// The window spans angleRange / 24 on each side of the label's angle; with angleRange
			// 240 that is 10 either way.
			var startAngle = target.angle() - validateInformation.layoutOption.angleRange / 24;
			var endAngle = target.angle() + validateInformation.layoutOption.angleRange / 24;
			// When the reference point and the label's start point share an x or a y, the boundary
			// is one window edge chosen by direction; otherwise it is the angle between the two
			// points. The x test wins when both coordinates match.
			if (referPoint.x == startPoint.x)
			{
				cursor = clockwise ? endAngle : startAngle;
			}
			else if (referPoint.y == startPoint.y)
			{
				cursor = clockwise ? startAngle : endAngle;
			}
			else
			{
				cursor = _LayoutHelper.__getAngleByPoints(this._referPoint, startPoint);
			}
			// The step moves the boundary backward for clockwise layouts and forward otherwise.
			if (!clockwise)
			{
				cursor += this._angleStep;
			}
			else
			{
				cursor -= this._angleStep;
			}
			// The sine is positive when the candidate angle is less than π ahead of the boundary
			// (mod 2π), so clockwise accepts exactly those positions and counterclockwise accepts
			// the rest. For example, a candidate π/6 past the boundary gives sine 0.5 and is valid
			// only when clockwise. A zero sine, at the boundary or opposite it, passes.
			var sin = Math.sin(validateInformation.posInfo.angle - cursor);

			// validateInformation.posInfo.angle - cursor == 0 then sin shall be 0.
			if (sin != 0)
			{
				return clockwise == (sin > 0);
			}
			return true;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Valid when the candidate's anchor and the label's own angle give sines of the same sign
	/// relative to _angle, that is, when both fall on the same side of the line through the center
	/// at that angle. A sine of exactly 0 counts as not positive. The anchor is the connection
	/// point when the label needs connecting lines, otherwise the rotated rectangle's center.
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
			return Math.sin(_LayoutHelper.__getAngleByPoints(target.needConnectingLines() ? validateInformation.posInfo.connectionPoint : validateInformation.posInfo.rotatedRectangle.center, validateInformation.pieCenter) - this._angle) > 0
				== Math.sin(target.angle() - this._angle) > 0;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Ordering is checked with clockwise fixed to true. A position out of order is accepted
	/// without an overlap check; one in order passes only if it intersects none of the given
	/// labels.
	/// </summary>
	public class _PlacedGroupItemsCondition : ICondition
	{
		private readonly System.Collections.Generic.List<_RadialBarDataLabelViewEx> _items;
		public _PlacedGroupItemsCondition(System.Collections.Generic.List<_RadialBarDataLabelViewEx> checkLabels)
		{
			this._items = checkLabels;
		}
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			if (target._isInOrder(validateInformation.posInfo, this._items, validateInformation.pieCenter, true))
			{
				return !target.intersectWith(validateInformation.posInfo, this._items);
			}

			return true;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Same test as _PlacedGroupItemsCondition, except that ordering follows the layout's own
	/// clockwise flag.
	/// </summary>
	public class _PushGroupItemsCondition : ICondition
	{
		private readonly System.Collections.Generic.List<_RadialBarDataLabelViewEx> _items;
		public _PushGroupItemsCondition(System.Collections.Generic.List<_RadialBarDataLabelViewEx> checkLabels)
		{
			this._items = checkLabels;
		}
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			if (target._isInOrder(validateInformation.posInfo, this._items, validateInformation.pieCenter, validateInformation.clockwise))
			{
				return !target.intersectWith(validateInformation.posInfo, this._items);
			}

			return true;
		}
	}
}
