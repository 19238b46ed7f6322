// Copies kept out of the build, moved unchanged from _RadialBarDataLabelLayout.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Refuses a position that overlaps the labels its group marks for checking; that list is
    /// fetched once, when the condition is built.
    /// </summary>
    public class _CheckGroupCondition : ICondition
    {
        private readonly List<_RadialBarDataLabelViewEx> _checkLabels;
        public _CheckGroupCondition(_RadialBarDataLabelViewExGroup group)
        {
            this._checkLabels = group.getItemsNeedConsiderCheck();
        }

        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            return (target.intersectWith(validateInformation.posInfo, this._checkLabels) ? 1 : 0) == 0;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Accepts any label without a connecting line. For a label with a line, the angle from the pie
    /// center to the candidate rectangle's center must pass _LayoutHelper.__isFitAngle against the
    /// slice's start and end angles.
    /// </summary>
    public class _ConnectionPointCondition : ICondition
    {
        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            if (!target.needConnectingLines())
            {
                return true;
            }
            return _LayoutHelper.__isFitAngle(_LayoutHelper.__getAngleByPoints(validateInformation.posInfo.rotatedRectangle.center, validateInformation.pieCenter), target.startAngle(), target.endAngle());
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Keeps a candidate on the same side of the middle label as its slice, and off that label.
    /// </summary>
    public class _MiddleLabelCondition : ICondition
    {
        private readonly _RadialBarDataLabelViewEx _middleLabel;
        public _MiddleLabelCondition(_RadialBarDataLabelViewEx label)
        {
            this._middleLabel = label;
        }

        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            var needConnect = target.needConnectingLines();
            var posInfo = validateInformation.posInfo;
            var pieCenter = validateInformation.pieCenter;
            // The sign of this sine tells which side of the middle label's order angle the
            // candidate lies on. The candidate is measured by its connection point when it has a
            // line, otherwise by its rectangle center.
            var product = Math.sin(_LayoutHelper.__getAngleByPoints(
                needConnect ? posInfo.connectionPoint : posInfo.rotatedRectangle.center,
                pieCenter) - this._middleLabel._getAngleForCheckOrder(pieCenter));

            // Both sines must share a sign. E.g. a slice at 0.5 against a middle label at 0.2
            // gives sin(0.3) > 0, so the candidate must also give a positive product.
            var curValid = product > 0 == (Math.sin(target.angle() - this._middleLabel.angle()) > 0);
            if (curValid)
            {
                // A position on the right side is still refused when its rectangle or line
                // overlaps the middle label.
                return (this._middleLabel._intersectsWithRotatedRectangleAndLines(
                    posInfo.rotatedRectangle,
                    posInfo.linePoints,
                    target.connectingLineWidth()) ? 1 : 0) == 0;
            }

            return false;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Refuses a rectangle that comes within the pie radius plus the label offset of the pie
    /// center; labels inside their slice always pass.
    /// </summary>
    public class _OffsetCondition : ICondition
    {
        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            return (target._isIntersectWithPiePieces(
                validateInformation.pieCenter,
                validateInformation.posInfo.rotatedRectangle,
                target.offset()) ? 1 : 0) == 0;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Refuses a position whose rectangle's bounds cross any edge of the view rectangle.
    /// </summary>
    public class _ViewRectangleCondition : ICondition
    {
        public _ViewRectangleCondition() { }
        public bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation)
        {
            return (target._isIntersectWithViewRectangle(
                validateInformation.posInfo.rotatedRectangle,
                validateInformation.viewRect) ? 1 : 0) == 0;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Tuning values for the label search in _getNextLocation and _getLabelPositionEx.
    /// </summary>
    public class _LabelLayoutInfo
    {
        /// <summary>
        /// When zero or less, each move skips the angle steps and goes straight to the next radius
        /// ring.
        /// </summary>
        private double _angleStep;
        private double _pushAngleStep;
        /// <summary>
        /// Full width of the range, split evenly around the slice's middle angle; e.g. 1.0 allows
        /// angles from mid - 0.5 to mid + 0.5.
        /// </summary>
        private double _angleRange;
        /// <summary>
        /// When zero or less, _getNextLocation returns null at the range edge instead of moving
        /// outward.
        /// </summary>
        private double _radiusStep;
        private double _pointNormalizeUnit;
        /// <summary>
        /// When above zero, the label attaches this far past the location horizontally, on the side
        /// of the pie center that the location is on.
        /// </summary>
        private double _horizontalLineWidth;

        public double angleStep
        {
            get { return this._angleStep; }
            set { this._angleStep = value; }
        }

        public double pushAngleStep
        {
            get { return this._pushAngleStep; }
            set { this._pushAngleStep = value; }
        }

        public double angleRange
        {
            get { return this._angleRange; }
            set { this._angleRange = value; }
        }

        public double radiusStep
        {
            get { return this._radiusStep; }
            set { this._radiusStep = value; }
        }

        public double pointNormalizeUnit
        {
            get { return this._pointNormalizeUnit; }
            set { this._pointNormalizeUnit = value; }
        }

        public double horizontalLineWidth
        {
            get { return this._horizontalLineWidth; }
            set { this._horizontalLineWidth = value; }
        }
    }
}
