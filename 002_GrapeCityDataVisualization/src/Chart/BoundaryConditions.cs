/*
 * Each class here is one ICondition test that accepts or rejects a candidate position for a
 * radial-bar data label. Each reads the candidate from validateInformation.posInfo and the pie
 * center, view rectangle, direction and layout options from the same _ValidateInformation. The
 * tests hold only the data passed to their constructors and change no state, so they can be
 * evaluated in any order. Most angle tests compare Math.sin of an angle difference against zero,
 * which tells on which side of a direction a point lies.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
	public class CheckGroupCondition : ICondition
	{
		private readonly List<_RadialBarDataLabelViewEx> _checkItems;

		public CheckGroupCondition(_RadialBarDataLabelViewExGroup group)
		{
			// The items to check against are fetched from the group once here; isValidPosition
			// never asks the group again.
			_checkItems = group.getItemsNeedConsiderCheck();
		}

		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// A position passes only if the candidate does not intersect any of those items.
			return !target.intersectWith(validateInformation.posInfo, _checkItems);
		}
	}
	public class ConnectionPointCondition : ICondition
	{
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// A label without connecting lines must sit inside its own slice: the angle of the
			// candidate rectangle's center, measured from the pie center, has to fit between the
			// target's start and end angles. A label with connecting lines always passes.
			if (!target.needConnectingLines())
			{
				return LayoutHelper.__isFitAngle(LayoutHelper.__getAngleByPoints(validateInformation.posInfo.rotatedRectangle.center, validateInformation.pieCenter), target.startAngle(), target.endAngle());
			}
			return true;
		}
	}
	public class GroupBoundCondition : ICondition
	{
		private readonly IPoint _referencePoint;

		private readonly double _angleStep;

		public GroupBoundCondition(IPoint referPoint, double angleStep)
		{
			// A null reference point, or an angle step of zero or less, is rejected with
			// AssertError before any field is set.
			if (referPoint == null)
			{
				throw new AssertError(ErrorCode.ArgumentNull, System.Array.Empty<object>());
			}
			if (angleStep <= 0.0)
			{
				throw new AssertError(ErrorCode.InvalidArgument, angleStep);
			}
			_referencePoint = referPoint;
			_angleStep = angleStep;
		}

		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			double angleByPoints;
			IPoint referencePoint = _referencePoint;
			IPoint startPoint = target._startPoint;
			bool clockwise = validateInformation.clockwise;
			// When the reference point is the target's own start point there is no direction
			// between the two, so the bound comes from the target's angle widened by half of
			// angleRange: the lower edge when clockwise, the upper edge otherwise.
			if (referencePoint.x == startPoint.x && referencePoint.y == startPoint.y)
			{
				double num = target.angle();
				double num2 = validateInformation.layoutOption.angleRange / 2.0;
				double num3 = num - num2;
				double num4 = num + num2;
				angleByPoints = ((!clockwise) ? num4 : num3);
			}
			else
			{
				angleByPoints = LayoutHelper.__getAngleByPoints(referencePoint, startPoint);
			}
			// The bound is then moved one step further in the layout direction, so a candidate
			// must clear it by more than _angleStep.
			if (clockwise)
			{
				angleByPoints += _angleStep;
			}
			else
			{
				angleByPoints -= _angleStep;
			}
			// Example: target angle 1.0, angleRange 0.4, clockwise and step 0.1 give a bound of
			// 0.8 + 0.1 = 0.9. A candidate at 1.2 gives sin(0.3) > 0 and passes; one at 0.85 gives
			// a negative sine and fails.
			double num5 = Math.sin(validateInformation.posInfo.angle - angleByPoints);
			// A sine of exactly zero, with the candidate on the bound or directly opposite it, is
			// rejected. Otherwise clockwise needs a positive sine and counterclockwise a negative
			// one.
			if (num5 == 0.0)
			{
				return false;
			}
			return clockwise == num5 > 0.0;
		}
	}
	public class MiddleCondition : ICondition
	{
		private readonly double _angle;

		public MiddleCondition(double angle)
		{
			_angle = angle;
		}

		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// The candidate's anchor is its connection point when lines are drawn, else its
			// rectangle center. Seen from the pie center, it must lie on the same side of
			// direction _angle as the target's own angle. A sine of exactly zero counts as the
			// non-positive side in both tests.
			return (Math.sin(LayoutHelper.__getAngleByPoints(target.needConnectingLines() ? validateInformation.posInfo.connectionPoint : validateInformation.posInfo.rotatedRectangle.center, validateInformation.pieCenter) - _angle) > 0.0) == (Math.sin(target.angle() - _angle) > 0.0);
		}
	}
	public class MiddleLabelCondition : ICondition
	{
		private readonly _RadialBarDataLabelViewEx _label;

		public MiddleLabelCondition(_RadialBarDataLabelViewEx label)
		{
			_label = label;
		}

		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			IPoint pieCenter = validateInformation.pieCenter;
			// The anchor is chosen as in MiddleCondition, but the dividing direction is the stored
			// label's check-order angle around the pie center.
			double num = LayoutHelper.__getAngleByPoints(target.needConnectingLines() ? validateInformation.posInfo.connectionPoint : validateInformation.posInfo.rotatedRectangle.center, pieCenter);
			double num2 = _label._getAngleForCheckOrder(pieCenter);
			// The candidate must be on the same side of that label as the target's angle is of the
			// label's angle. Only then is it tested for overlap with the label's rectangle and
			// lines, using the target's connecting-line width.
			if (Math.sin(num - num2) > 0.0 == (Math.sin(target.angle() - _label.angle()) > 0.0))
			{
				return !_label._intersectsWithRotatedRectangleAndLines(validateInformation.posInfo.rotatedRectangle, validateInformation.posInfo.linePoints, target.connectingLineWidth());
			}
			return false;
		}
	}
	public class OffsetCondition : ICondition
	{
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// Rejects a candidate whose rotated rectangle overlaps the pie pieces, with the
			// target's offset passed to that check.
			return !target._isIntersectWithPiePieces(validateInformation.pieCenter, validateInformation.posInfo.rotatedRectangle, target.offset());
		}
	}
	public class PlacedGroupItemsCondition : ICondition
	{
		private readonly List<_RadialBarDataLabelViewEx> _checkLabels;

		public PlacedGroupItemsCondition(List<_RadialBarDataLabelViewEx> checkLabels)
		{
			_checkLabels = checkLabels;
		}

		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// Order is always checked clockwise here, whatever validateInformation.clockwise says.
			// The overlap test runs only when the order holds.
			if (target._isInOrder(validateInformation.posInfo, _checkLabels, validateInformation.pieCenter, isClockwise: true))
			{
				return !target.intersectWith(validateInformation.posInfo, _checkLabels);
			}
			return false;
		}
	}
	public class PushGroupItemsCondition : ICondition
	{
		private readonly List<_RadialBarDataLabelViewEx> _checkLabels;

		public PushGroupItemsCondition(List<_RadialBarDataLabelViewEx> checkLabels)
		{
			_checkLabels = checkLabels;
		}

		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// Works like PlacedGroupItemsCondition, except that the order check follows the
			// direction given in validateInformation.
			if (target._isInOrder(validateInformation.posInfo, _checkLabels, validateInformation.pieCenter, validateInformation.clockwise))
			{
				return !target.intersectWith(validateInformation.posInfo, _checkLabels);
			}
			return false;
		}
	}
	public class ViewRectangleCondition : ICondition
	{
		public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
		{
			// The verdict comes entirely from the target's own _isIntersectWithViewRectangle test
			// on the candidate's rotated rectangle.
			return !target._isIntersectWithViewRectangle(validateInformation.posInfo.rotatedRectangle, validateInformation.viewRect);
		}
	}
}
