using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Layout state of the data label of one pie/donut slice while the smart label layouts place it:
    /// its rotated rectangle, the connection point and connecting line, the location (radius and angle)
    /// it was tried at, and a backup to roll a failed attempt back. The final state is handed to the
    /// wrapped label view by the layout.
    /// </summary>
    public class _RadialBarDataLabelViewEx
    {
        private readonly IBarRadialCartesianPointDataLabelView _label;
        private readonly IBarRadialCartesianPointView _pointView;
        private ISize _labelSize;
        private _RadialBarLabelPosition _labelPosition;
        private _RectangleShape _rotatedRectangle;
        private _RectangleShape _previousRotatedRectangle;
        private _LabelPositionInformation _backup;

        public _RadialBarDataLabelViewEx(IBarRadialCartesianPointDataLabelView label)
        {
            _label = label;
            _pointView = label._getPointView() as IBarRadialCartesianPointView;
            _labelPosition = _RadialBarLabelPosition.inside;
            linePoints = new List<IPoint>();
            cacheFailedPoints = new Dictionary<string, bool>();
            skipProcess = false;
        }

        /// <summary>
        /// Group of neighbouring labels this label was put in.
        /// </summary>
        public _RadialBarDataLabelViewExGroup group { get; set; }

        /// <summary>
        /// True when the label could not be placed and is left out of further checks.
        /// </summary>
        public bool skipProcess { get; set; }

        /// <summary>
        /// Connection points (keyed "x,y") from which pushing this label already failed.
        /// </summary>
        public Dictionary<string, bool> cacheFailedPoints { get; set; }

        /// <summary>
        /// Points of the connecting line from the slice to the label; empty for a label inside its slice.
        /// </summary>
        public List<IPoint> linePoints { get; set; }

        /// <summary>
        /// Point where the connecting line meets the label (the label's location).
        /// </summary>
        public IPoint connectionPoint { get; private set; }

        /// <summary>
        /// Distance from the pie center of the location the label stands at.
        /// </summary>
        public double offsetRadius { get; private set; }

        /// <summary>
        /// Angle of the location the label stands at.
        /// </summary>
        public double labelAngle { get; private set; }

        /// <summary>
        /// Point on the outer edge of the slice, in its middle, where the connecting line starts.
        /// </summary>
        public IPoint _startPoint
        {
            get { return _pointView._getPointCoordOnDonutShape(angle(), _pointView._getRadius()); }
        }

        public IBarRadialCartesianPointDataLabelView _dataLabelView()
        {
            return _label;
        }

        public _RadialBarLabelPosition _getLabelPosition()
        {
            return _labelPosition;
        }

        public double startAngle()
        {
            return _pointView._getStartAngle();
        }

        public double endAngle()
        {
            return _pointView._getStartAngle() + _pointView._getSweepAngle();
        }

        /// <summary>
        /// Middle angle of the slice.
        /// </summary>
        public double angle()
        {
            return _pointView._getStartAngle() + _pointView._getSweepAngle() / 2;
        }

        /// <summary>
        /// Distance the label keeps from the pie (the offset of the label option).
        /// </summary>
        public double offset()
        {
            return _label.__option != null ? _label.__option.offset : 0;
        }

        public double connectingLineWidth()
        {
            return _label.getConnectingLineWidth();
        }

        public bool needConnectingLines()
        {
            return _labelPosition == _RadialBarLabelPosition.wra;
        }

        public _RectangleShape _getRotatedRectangle()
        {
            return _rotatedRectangle;
        }

        public void _setRotatedRectangle(_RectangleShape value)
        {
            _rotatedRectangle = value;
        }

        public _RectangleShape _getPreviousRotatedRectangle()
        {
            return _previousRotatedRectangle;
        }

        public void _setPreviousRotatedRectangle(_RectangleShape value)
        {
            _previousRotatedRectangle = value;
        }

        /// <summary>
        /// Next label around the pie; the last one is followed by the first.
        /// </summary>
        public _RadialBarDataLabelViewEx getNext(List<_RadialBarDataLabelViewEx> sortedLabels)
        {
            var index = sortedLabels.IndexOf(this);
            if (index == -1)
            {
                return null;
            }
            return sortedLabels[index == sortedLabels.Count - 1 ? 0 : index + 1];
        }

        /// <summary>
        /// Previous label around the pie; the first one is preceded by the last.
        /// </summary>
        public _RadialBarDataLabelViewEx getPrevious(List<_RadialBarDataLabelViewEx> sortedLabels)
        {
            var index = sortedLabels.IndexOf(this);
            if (index == -1)
            {
                return null;
            }
            return sortedLabels[index == 0 ? sortedLabels.Count - 1 : index - 1];
        }

        /// <summary>
        /// Places the label at its first position: inside its slice when it fits there (unless its
        /// option asks for the outside) and overlaps none of the labels placed before, otherwise
        /// outside the pie at the label offset, joined to the slice by a connecting line.
        /// </summary>
        public void _setSmartLabelPosition(IRender render, List<_RadialBarDataLabelViewEx> placedLabels)
        {
            var dataLabelsRectangle = _pointView._getPlotView()._getLayoutView()._dataLabelsRectangle();
            _labelSize = _label._measure(render, DrawingFactory.buildSize(dataLabelsRectangle.width, dataLabelsRectangle.height))._size;
            var center = _pointView._getCenter();
            var midAngle = angle();
            if (_label._position() != TextPosition.Outside)
            {
                var insideRadius = _pointView._getInnerRadius() + (_pointView._getRadius() - _pointView._getInnerRadius()) / 2;
                var insidePoint = _pointView._getPointCoordOnDonutShape(midAngle, insideRadius);
                var insideRectangle = new _RectangleShape(insidePoint.x, insidePoint.y, _labelSize.width, _labelSize.height, _label._getRotateAngle());
                var insideInformation = _createLabelInformation(insideRectangle, new List<IPoint>(), insidePoint, insideRadius, midAngle);
                if (_fitsInSlice(insideRectangle, center) && !intersectWith(insideInformation, placedLabels))
                {
                    _labelPosition = _RadialBarLabelPosition.inside;
                    _setLabelInfo(insideInformation);
                    return;
                }
            }
            _labelPosition = _RadialBarLabelPosition.wra;
            var outsideRadius = _pointView._getRadius() + offset();
            var outsidePoint = _pointView._getPointCoordOnDonutShape(midAngle, outsideRadius);
            var outsideRectangle = _label._getOutsideLabelRectangleByPoint(outsidePoint, center, _labelSize, true);
            _updateLabelInformation(outsideRectangle, outsideRadius, midAngle, new List<IPoint> { _startPoint, outsidePoint }, outsidePoint);
        }

        /// <summary>
        /// Moves the label to its own location at its current radius, in the middle of its slice.
        /// </summary>
        public void _layoutMiddleItemPosition(IRectangle viewRect, IPoint pieCenter, _LabelLayoutInfo layoutOption)
        {
            var midAngle = angle();
            var radius = connectionPoint != null ? offsetRadius : _pointView._getRadius() + offset();
            var point = DrawingFactory.buildPoint(pieCenter.x + Math.cos(midAngle) * radius, pieCenter.y + Math.sin(midAngle) * radius);
            var information = _getLabelPositionEx(point, radius, midAngle, pieCenter, viewRect, layoutOption);
            _setLabelInfo(information);
        }

        /// <summary>
        /// Next location to try after <paramref name="current"/>: one angle step further in the given
        /// direction; past the end of the angle range allowed around the slice, the angle starts over
        /// on the other end one radius step further out. Null once the locations leave the view.
        /// </summary>
        public _Location _getNextLocation(_LabelLayoutInfo layoutOption, _Location current, bool pushing, bool clockwise, IRectangle viewRect)
        {
            var center = _pointView._getCenter();
            var step = pushing ? layoutOption.pushAngleStep : layoutOption.angleStep;
            var halfRange = layoutOption.angleRange / 2;
            var low = angle() - halfRange;
            var high = angle() + halfRange;
            var nextAngle = current.angle + (clockwise ? step : -step);
            var nextRadius = current.radius;
            if (step <= 0 || !_LayoutHelper.__isFitAngle(nextAngle, low, high))
            {
                if (layoutOption.radiusStep <= 0)
                {
                    return null;
                }
                nextAngle = clockwise ? low : high;
                nextRadius += layoutOption.radiusStep;
            }
            if (nextRadius > _maxRadius(center, viewRect))
            {
                return null;
            }
            var location = new _Location();
            location.point = DrawingFactory.buildPoint(center.x + Math.cos(nextAngle) * nextRadius, center.y + Math.sin(nextAngle) * nextRadius);
            location.radius = nextRadius;
            location.angle = nextAngle;
            return location;
        }

        /// <summary>
        /// Position the label would take at the given location: a label with a connecting line hangs
        /// outside the location (after a horizontal piece of the line, if the layout asks for one);
        /// a label inside its slice is centered on it.
        /// </summary>
        public _LabelPositionInformation _getLabelPositionEx(IPoint point, double radius, double angle, IPoint pieCenter, IRectangle viewRect, _LabelLayoutInfo layoutOption)
        {
            var size = _getLabelSize();
            if (!needConnectingLines())
            {
                var rectangle = new _RectangleShape(point.x, point.y, size.width, size.height, _label._getRotateAngle());
                return _createLabelInformation(rectangle, new List<IPoint>(), point, radius, angle);
            }
            var lines = new List<IPoint> { _startPoint, point };
            var attachPoint = point;
            if (layoutOption != null && layoutOption.horizontalLineWidth > 0)
            {
                var direction = point.x >= pieCenter.x ? 1 : -1;
                attachPoint = DrawingFactory.buildPoint(point.x + direction * layoutOption.horizontalLineWidth, point.y);
                lines.Add(attachPoint);
            }
            var outsideRectangle = _label._getOutsideLabelRectangleByPoint(attachPoint, pieCenter, size, false);
            return _createLabelInformation(outsideRectangle, lines, point, radius, angle);
        }

        /// <summary>
        /// True when all the conditions accept the position.
        /// </summary>
        public bool validate(List<ICondition> conditions, _ValidateInformation validateInformation)
        {
            foreach (var condition in conditions)
            {
                if (!condition.isValidPosition(this, validateInformation))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the position overlaps (rectangle or connecting line) any other of the labels.
        /// </summary>
        public bool intersectWith(_LabelPositionInformation positionInformation, List<_RadialBarDataLabelViewEx> labels)
        {
            if (labels == null)
            {
                return false;
            }
            foreach (var label in labels)
            {
                if (label == this || label._getRotatedRectangle() == null)
                {
                    continue;
                }
                if (label._intersectsWithRotatedRectangleAndLines(positionInformation.rotatedRectangle, positionInformation.linePoints, connectingLineWidth()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when this label (rectangle or connecting line) overlaps the given rectangle or lines.
        /// </summary>
        public bool _intersectsWithRotatedRectangleAndLines(_RectangleShape rotatedRectangle, List<IPoint> lines, double lineWidth)
        {
            if (_rotatedRectangle == null)
            {
                return false;
            }
            if (rotatedRectangle != null)
            {
                if (_ShapeUtil._whetherIntersect(_rotatedRectangle, rotatedRectangle))
                {
                    return true;
                }
                if (_LayoutHelper._isRectangleShapeIntersectsWithLines(rotatedRectangle, linePoints, connectingLineWidth()))
                {
                    return true;
                }
            }
            if (_LayoutHelper._isRectangleShapeIntersectsWithLines(_rotatedRectangle, lines, lineWidth))
            {
                return true;
            }
            if (linePoints != null && linePoints.Count > 1 && lines != null && lines.Count > 1)
            {
                return _LayoutHelper.__isLinesIntersect(linePoints, connectingLineWidth(), lines, lineWidth);
            }
            return false;
        }

        /// <summary>
        /// True when the position keeps the order of the slices against each of the labels: seen from
        /// the pie center it comes after them clockwise, or before them otherwise.
        /// </summary>
        public bool _isInOrder(_LabelPositionInformation positionInformation, List<_RadialBarDataLabelViewEx> labels, IPoint pieCenter, bool isClockwise)
        {
            var reference = needConnectingLines() ? positionInformation.connectionPoint : positionInformation.rotatedRectangle.center;
            var positionAngle = _LayoutHelper.__getAngleByPoints(reference, pieCenter);
            foreach (var label in labels)
            {
                if (label == this || label._getRotatedRectangle() == null)
                {
                    continue;
                }
                var after = Math.sin(positionAngle - label._getAngleForCheckOrder(pieCenter)) > 0;
                if (after != isClockwise)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Angle, seen from the pie center, of the point the label is ordered by: its connection point
        /// when it has a connecting line, otherwise the center of its rectangle.
        /// </summary>
        public double _getAngleForCheckOrder(IPoint pieCenter)
        {
            var reference = needConnectingLines() && connectionPoint != null ? connectionPoint : _rotatedRectangle.center;
            return _LayoutHelper.__getAngleByPoints(reference, pieCenter);
        }

        /// <summary>
        /// True when a label outside the pie comes nearer to the pie center than the pie radius plus
        /// the offset; a label inside its slice belongs on the pie and never counts.
        /// </summary>
        public bool _isIntersectWithPiePieces(IPoint pieCenter, _RectangleShape rotatedRectangle, double offset)
        {
            if (!needConnectingLines() || rotatedRectangle == null)
            {
                return false;
            }
            var radius = _pointView._getRadius() + offset;
            if (rotatedRectangle._contains(pieCenter))
            {
                return true;
            }
            var corners = new List<IPoint> { rotatedRectangle.leftTop, rotatedRectangle.rightTop, rotatedRectangle.rightBottom, rotatedRectangle.leftBottom };
            for (var i = 0; i < corners.Count; i++)
            {
                var from = corners[i];
                var to = corners[(i + 1) % corners.Count];
                if (_ShapeUtil.DisPointToSegement(pieCenter, from, to) < radius)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the rectangle does not stand wholly inside the view rectangle.
        /// </summary>
        public bool _isIntersectWithViewRectangle(_RectangleShape rotatedRectangle, IRectangle viewRect)
        {
            var bounds = rotatedRectangle.getBoundRectangle();
            return bounds.left < viewRect.left || bounds.top < viewRect.top || bounds.right > viewRect.right || bounds.bottom > viewRect.bottom;
        }

        public _LabelPositionInformation _getCurrentLabelInformation()
        {
            return _createLabelInformation(_rotatedRectangle, linePoints, connectionPoint, offsetRadius, labelAngle);
        }

        public void _setLabelInfo(_LabelPositionInformation information)
        {
            _updateLabelInformation(information.rotatedRectangle, information.radius, information.angle, information.linePoints, information.connectionPoint);
        }

        public void _updateLabelInformation(_RectangleShape rotatedRectangle, double radius, double angle, List<IPoint> linePoints, IPoint connectionPoint)
        {
            _rotatedRectangle = rotatedRectangle;
            offsetRadius = radius;
            labelAngle = angle;
            this.linePoints = linePoints ?? new List<IPoint>();
            this.connectionPoint = connectionPoint;
        }

        /// <summary>
        /// Keeps the current position to go back to with <see cref="_restoreLabelInfo"/>.
        /// </summary>
        public void _backupLabelInformation()
        {
            var rectangle = _rotatedRectangle != null ? _rotatedRectangle.clone() as _RectangleShape : null;
            _backup = _createLabelInformation(rectangle, linePoints != null ? new List<IPoint>(linePoints) : null, connectionPoint, offsetRadius, labelAngle);
        }

        /// <summary>
        /// Goes back to the kept position, or with <paramref name="releaseOnly"/> keeps the current one
        /// and only drops the kept one.
        /// </summary>
        public void _restoreLabelInfo(bool releaseOnly)
        {
            if (_backup != null && !releaseOnly)
            {
                _setLabelInfo(_backup);
            }
            _backup = null;
        }

        private ISize _getLabelSize()
        {
            if (_labelSize == null && _rotatedRectangle != null)
            {
                _labelSize = _rotatedRectangle.size;
            }
            return _labelSize ?? DrawingFactory.buildSize(0, 0);
        }

        private bool _fitsInSlice(_RectangleShape rectangle, IPoint center)
        {
            var corners = new List<IPoint> { rectangle.leftTop, rectangle.rightTop, rectangle.rightBottom, rectangle.leftBottom };
            foreach (var corner in corners)
            {
                if (!_pointView._checkRadialBarContains(corner, center, _pointView._getRadius(), _pointView._getInnerRadius(), _pointView._getStartAngle(), _pointView._getSweepAngle()))
                {
                    return false;
                }
            }
            return true;
        }

        private static double _maxRadius(IPoint center, IRectangle viewRect)
        {
            var dx = Math.max(Math.abs(center.x - viewRect.left), Math.abs(viewRect.right - center.x));
            var dy = Math.max(Math.abs(center.y - viewRect.top), Math.abs(viewRect.bottom - center.y));
            return Math.sqrt(dx * dx + dy * dy);
        }

        private static _LabelPositionInformation _createLabelInformation(_RectangleShape rotatedRectangle, List<IPoint> linePoints, IPoint connectionPoint, double radius, double angle)
        {
            var information = new _LabelPositionInformation();
            information.rotatedRectangle = rotatedRectangle;
            information.linePoints = linePoints;
            information.connectionPoint = connectionPoint;
            information.radius = radius;
            information.angle = angle;
            return information;
        }
    }
}
