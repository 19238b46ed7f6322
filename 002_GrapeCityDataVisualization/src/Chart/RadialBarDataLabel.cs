/*
 * Checks whether a candidate position for a radial bar data label is acceptable, with each class
 * applying one test to the target label and the shared validation information. The inputs are the
 * candidate's rotated rectangle and line points, the pie center and the view rectangle, and each
 * test returns true when the position passes.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CheckGroupCondition : ICondition
	{
		private readonly System.Collections.Generic.List<_RadialBarDataLabelViewEx> _items;
		public _CheckGroupCondition(_RadialBarDataLabelViewExGroup group)
		{
			// The list of items to check against is fetched once, when the condition is built, and
			// every later check reuses it.
			this._items = group.getItemsNeedConsiderCheck();
		}
		/**
		 * @param target current label.
		 * @param validateInformation validation information.
		 */
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// The position passes only when the label at this position overlaps none of the
			// group's items that need checking.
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
			// Labels drawn with connecting lines skip the angle test and always pass this
			// condition.
			if (target.needConnectingLines())
			{
				return true;
			}
			// For other labels, the angle from the pie center to the rectangle's center must lie
			// between the label's start and end angles.
			var angle = _LayoutHelper.__getAngleByPoints(validateInformation.posInfo.rotatedRectangle.center, validateInformation.pieCenter);
			return _LayoutHelper.__isFitAngle(angle, target.startAngle(), target.endAngle());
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
			// Connected labels are measured at the connection point of their line, and other
			// labels at the center of their rectangle.
			var angle1 = _LayoutHelper.__getAngleByPoints(target.needConnectingLines() ? posInfo.connectionPoint : posInfo.rotatedRectangle.center, centerPoint);
			var angle2 = this._label._getAngleForCheckOrder(centerPoint);
			var intersect = this._label._intersectsWithRotatedRectangleAndLines(posInfo.rotatedRectangle, posInfo.linePoints, target.connectingLineWidth());
			// sin(a - b) > 0 holds when a is ahead of b by between 0 and half a turn, so a
			// difference of π/2 passes and -π/2 fails; both the position angle and the label's own
			// angle must be ahead of the reference label's.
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
			// Rejects the position if its rectangle, with the label's offset applied, overlaps the
			// pie pieces.
			return !target._isIntersectWithPiePieces(validateInformation.pieCenter, validateInformation.posInfo.rotatedRectangle, target.offset());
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
			// The position is valid only when the helper reports no intersection between the
			// rectangle and the view rectangle.
			return !target._isIntersectWithViewRectangle(validateInformation.posInfo.rotatedRectangle, validateInformation.viewRect);
		}
	}
}
