/*
 * Places a radial Sankey node's label inside the node, beyond its outer edge, or inside its inner
 * edge. The label is measured first, then a rectangle is anchored to a polar point next to the
 * node. For outer and inner placement, the quadrant of the point's angle picks which rectangle
 * corner touches that point. The text view is then laid out in that rectangle, and its center and
 * rotation are stored.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialNodeLabelView : _SankeyNodeLabelView<ISankeyRadialNodeView>
    {
        public _SankeyRadialNodeLabelView(ISankeyRadialNodeView nodeView,
            string text,
            IPlotConfigTextOption option)
            : base(nodeView, text, option) { }

        protected override ISankeyRadialNodeView _getNodeView()
        {
            return _owner;
        }

        public override void _layout(IRender render, IRenderContext context)
        {
            var textPosition = _getTextPosition(_textOption);
            var width = _getMaxWidth(_textOption);
            var _nodeView = _getNodeView();
            // The label is measured within the option's maximum width, so long text can wrap or be
            // cut to that box.
            var _textSize = _measureLabelSize(render, DrawingFactory.buildSize(width, 31))._size;
            var _coordinateSystem = _nodeView._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            var radian = _coordinateSystem._normalizeRadian(_nodeView._getLocation()._radian);

            double? _x = null;
            double? _y = null;
            var textMarginToNode = _textOption.offset;
            double? _angle = _getTextAngleFromOption(_textOption);

            // Inner labels are centered on the point halfway through the node's radial height.
            if (textPosition == TextPosition.Inner)
            {
                var innerCoordinateValue = new _PolarCoordinateValue(_nodeView._getLocation()._radius - _nodeView._getHeightInRadius() / 2, radian);
                var innerPoint = _coordinateSystem._toPoint(innerCoordinateValue);

                _x = innerPoint.x - _textSize.width / 2;
                _y = innerPoint.y - _textSize.height / 2;

                // With no angle in the option, inner text follows the radius, flipped on one half
                // of the circle.
                if (!_angle.HasValue)
                {
                    _angle = _getAngleInCircle(innerCoordinateValue, _coordinateSystem);
                }
            }

            // Top labels sit outside the node at its radius plus the offset. The quadrant picks
            // the corner at the point: the first keeps x and y, the second moves left by the
            // width, the third moves left and up, the fourth moves up only.
            if (textPosition == TextPosition.Top)
            {
                var topCoordinateValue = new _PolarCoordinateValue(_nodeView._getLocation()._radius + textMarginToNode, radian);
                var topPoint = _coordinateSystem._toPoint(topCoordinateValue);
                var tempAngle = _checkInRadianPolarSection(topCoordinateValue, _coordinateSystem);

                if (tempAngle >= 0 && (Math.PI / 2) > tempAngle)
                {
                    _x = topPoint.x;
                    _y = topPoint.y;
                }
                else if (tempAngle >= (Math.PI / 2) && Math.PI > tempAngle)
                {
                    _x = topPoint.x - _textSize.width;
                    _y = topPoint.y;
                }
                else if (tempAngle >= Math.PI && (3 * Math.PI / 2) > tempAngle)
                {
                    _x = topPoint.x - _textSize.width;
                    _y = topPoint.y - _textSize.height;
                }
                else if (tempAngle >= (3 * Math.PI / 2) && (2 * Math.PI) > tempAngle)
                {
                    _x = topPoint.x;
                    _y = topPoint.y - _textSize.height;
                }
            }

            // Bottom labels sit at the radius minus the offset, and each quadrant uses the corner
            // opposite to the top case.
            if (textPosition == TextPosition.Bottom)
            {
                var bottomCoordinateValue = new _PolarCoordinateValue(_nodeView._getLocation()._radius - textMarginToNode, radian);
                var bottomPoint = _coordinateSystem._toPoint(bottomCoordinateValue);
                var tempAngle = _checkInRadianPolarSection(bottomCoordinateValue, _coordinateSystem);

                if (tempAngle >= 0 && (Math.PI / 2) > tempAngle)
                {
                    _x = bottomPoint.x - _textSize.width;
                    _y = bottomPoint.y - _textSize.height;
                }
                else if (tempAngle >= (Math.PI / 2) && Math.PI > tempAngle)
                {
                    _x = bottomPoint.x;
                    _y = bottomPoint.y - _textSize.height;
                }
                else if (tempAngle >= Math.PI && (3 * Math.PI / 2) > tempAngle)
                {
                    _x = bottomPoint.x;
                    _y = bottomPoint.y;
                }
                else if (tempAngle >= (3 * Math.PI / 2) && (2 * Math.PI) > tempAngle)
                {
                    _x = bottomPoint.x - _textSize.width;
                    _y = bottomPoint.y;
                }
            }

            // If no placement matched, because the position is neither inner, top nor bottom or
            // the angle falls outside 0 to 2π, the label gets no layout.
            if (!_x.HasValue || !_y.HasValue) { return; }

            _getTextView()._layout(render, DrawingFactory.buildRectangle(_x.Value, _y.Value, _textSize.width, _textSize.height), context);
            // The text location is the rectangle's center, whatever corner anchored it.
            _setTextLocation(_getTextView()._getRectangle().center);
            _setTextAngle(_angle);
        }

        /// <summary>
        /// Angles in (π/2, 3π/2] are turned by π so the text is not upside down; for example 2π/3
        /// becomes 5π/3.
        /// </summary>
        private double _getAngleInCircle(IPolarCoordinateValue pointinRadian, ISankeyRadialCoordinateSystemView coordinateSystem)
        {
            var temp = _checkInRadianPolarSection(pointinRadian, coordinateSystem);
            if (temp > Math.PI / 2 && temp <= 3 * Math.PI / 2)
            {
                temp += Math.PI;
            }
            return temp;
        }

        /// <summary>
        /// The location is adjusted by the coordinate system, then normalized, before the quadrant
        /// tests.
        /// </summary>
        private double _checkInRadianPolarSection(IPolarCoordinateValue locationinRadian, ISankeyRadialCoordinateSystemView coordinateSystem)
        {
            var tempLocation = coordinateSystem._adjustPolarCoordinateRadian(locationinRadian);

            var midRadian2 = coordinateSystem._normalizeRadian(tempLocation._radian);

            return midRadian2;
        }
    }
}
