using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CheckGroupCondition : ICondition
	{
		private readonly System.Collections.Generic.List<_RadialBarDataLabelViewEx> _items;
		public _CheckGroupCondition(_RadialBarDataLabelViewExGroup group)
		{
			this._items = group.getItemsNeedConsiderCheck();
		}
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			return !target.intersectWith(validateInformation.posInfo, this._items);
		}
	}

	public class _ConnectionPointCondition : ICondition
	{
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// Labels with connecting lines may sit at any angle; others must keep their centre
			// inside their own slice.
			if (target.needConnectingLines())
			{
				return true;
			}
			var angle = _LayoutHelper.__getAngleByPoints(validateInformation.posInfo.rotatedRectangle.center, validateInformation.pieCenter);
			return _LayoutHelper.__isFitAngle(angle, target.startAngle(), target.endAngle());
		}
	}

	public class _GroupBoundCondition : ICondition
	{
		private readonly IPoint _referPoint;
		private readonly double _angleStep;
		public _GroupBoundCondition(IPoint referPoint, double angleStep)
		{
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
			// The window reaches angleRange/24 to each side of the label angle; a range of 2π
			// gives π/12 either side.
			var startAngle = target.angle() - validateInformation.layoutOption.angleRange / 24;
			var endAngle = target.angle() + validateInformation.layoutOption.angleRange / 24;
			// When the reference point is level with the start point on x or y, a window edge is
			// used instead of the angle between the two points.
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
			// The cursor is moved one angleStep against the layout direction: added when
			// counter-clockwise, subtracted when clockwise.
			if (!clockwise)
			{
				cursor += this._angleStep;
			}
			else
			{
				cursor -= this._angleStep;
			}
			// The sign of the sine tells which side of the cursor the candidate lies on. Clockwise
			// needs a positive sine and counter-clockwise a negative one. A candidate exactly on
			// the cursor is accepted.
			var sin = Math.sin(validateInformation.posInfo.angle - cursor);

			// validateInformation.posInfo.angle - cursor == 0 then sin shall be 0.
			if (sin != 0)
			{
				return clockwise == (sin > 0);
			}
			return true;
		}
	}

	public class _MiddleCondition : ICondition
	{
		private readonly double _angle;
		public _MiddleCondition(double angle)
		{
			this._angle = angle;
		}
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// The candidate must stay on the same side of _angle as the label's own angle. A sine
			// of exactly 0 counts as the negative side.
			return Math.sin(_LayoutHelper.__getAngleByPoints(target.needConnectingLines() ? validateInformation.posInfo.connectionPoint : validateInformation.posInfo.rotatedRectangle.center, validateInformation.pieCenter) - this._angle) > 0
				== Math.sin(target.angle() - this._angle) > 0;
		}
	}

	public class _MiddleLabelCondition : ICondition
	{
		private readonly _RadialBarDataLabelViewEx _label;
		public _MiddleLabelCondition(_RadialBarDataLabelViewEx label)
		{
			this._label = label;
		}
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			var posInfo = validateInformation.posInfo;
			var centerPoint = validateInformation.pieCenter;
			var angle1 = _LayoutHelper.__getAngleByPoints(target.needConnectingLines() ? posInfo.connectionPoint : posInfo.rotatedRectangle.center, centerPoint);
			var angle2 = this._label._getAngleForCheckOrder(centerPoint);
			var intersect = this._label._intersectsWithRotatedRectangleAndLines(posInfo.rotatedRectangle, posInfo.linePoints, target.connectingLineWidth());
			// Both the candidate and the label must come after the reference label, and the
			// candidate must not overlap its rectangle or lines.
			var sin = Math.sin(angle1 - angle2) > 0 && Math.sin(target.angle() - this._label.angle()) > 0;
			return sin && !intersect;
		}
	}

	public class _OffsetCondition : ICondition
	{
		public _OffsetCondition()
		{ }
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			return !target._isIntersectWithPiePieces(validateInformation.pieCenter, validateInformation.posInfo.rotatedRectangle, target.offset());
		}
	}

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
			// Overlap is checked only when the candidate keeps order, which is always tested
			// clockwise here; other candidates are accepted.
			if (target._isInOrder(validateInformation.posInfo, this._items, validateInformation.pieCenter, true))
			{
				return !target.intersectWith(validateInformation.posInfo, this._items);
			}

			return true;
		}
	}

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
			// Same as the placed-items check, but the order follows the layout direction.
			if (target._isInOrder(validateInformation.posInfo, this._items, validateInformation.pieCenter, validateInformation.clockwise))
			{
				return !target.intersectWith(validateInformation.posInfo, this._items);
			}

			return true;
		}
	}

	public class _ViewRectangleCondition : ICondition
	{
		public _ViewRectangleCondition()
		{ }
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			return !target._isIntersectWithViewRectangle(validateInformation.posInfo.rotatedRectangle, validateInformation.viewRect);
		}
	}
}
