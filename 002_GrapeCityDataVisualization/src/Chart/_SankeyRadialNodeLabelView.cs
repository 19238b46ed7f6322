/*
 * Lays out the text label of one radial Sankey node. The text is measured first and is then
 * anchored to a point on the node's polar position, taken from the configured position: centred on
 * the node's mid-height, or moved outward or inward by the offset. For outside and inside labels,
 * the quadrant of the point decides which corner of the text box touches it, so the box grows away
 * from the ring or toward its centre. A centred label with no set angle is turned to follow its
 * radial direction.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialNodeLabelView : _SankeyNodeLabelView<ISankeyRadialNodeView>
    {
        public _SankeyRadialNodeLabelView(ISankeyRadialNodeView nodeView, string text, IPlotConfigTextOption option) : base(nodeView, text, option)
        {
        }

        protected override ISankeyRadialNodeView _getNodeView()
        {
            return _owner;
        }

        public override void _layout(IRender render, IRenderContext context)
        {
            var maxWidth = this._getMaxWidth(_textOption);
            var offset = _textOption.offset;
            TextPosition textPosition = this._getTextPosition(_textOption);
            // Text is measured within the configured max width and a height limit of
            // 30.
            var textSize = this._measureLabelSize(render, DrawingFactory.buildSize(maxWidth, 30))._size;

            IPolarCoordinateValue currentNodeCoordinate;
            var nodeView = this._getNodeView();
            var coordinateSystemView = nodeView._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            double? paddingTop = null;
            double? paddingLeft = null;
            var textAngle = this._getTextAngleFromOption(_textOption);
            // Normalized centre angle of the node, shared by all three label positions.
            var radian = coordinateSystemView._normalizeRadian(nodeView._getLocation()._radian);
            if (textPosition == TextPosition.Center)
            {
                currentNodeCoordinate = new _PolarCoordinateValue(
                    nodeView._getLocation()._radius - nodeView._getHeightInRadius() / 2, radian); //展示在卡片的中垂线上
                var point = coordinateSystemView._toPoint(currentNodeCoordinate);
                paddingLeft = point.x - textSize.width / 2;
                paddingTop = point.y - textSize.height / 2;
                // An angle set in the option wins; only a centred label gets a computed angle.
                if (!textAngle.HasValue)
                {
                    textAngle = this._getAppropriateAngle(currentNodeCoordinate, coordinateSystemView);
                }
            }
            else
            {
                if (textPosition == TextPosition.Outside)
                {
                    currentNodeCoordinate = new _PolarCoordinateValue(nodeView._getLocation()._radius + offset, radian);
                    var point = coordinateSystemView._toPoint(currentNodeCoordinate);
                    var relativeRadian = this._normalizeRadian(currentNodeCoordinate, coordinateSystemView);
                    // Q1 puts the point at the box's top-left and Q2 at its top-right. Q3 uses the
                    // bottom-right and Q4 the bottom-left, so the text sits on the far side from
                    // the ring.
                    if (relativeRadian >= 0 && relativeRadian < Math.PI / 2)
                    {
                        paddingTop = point.y;
                        paddingLeft = point.x;
                    }
                    else if (relativeRadian >= Math.PI / 2 && relativeRadian < Math.PI)
                    {
                        paddingLeft = point.x - textSize.width;
                        paddingTop = point.y;
                    }
                    else if (relativeRadian >= Math.PI && relativeRadian < 3 * Math.PI / 2)
                    {
                        paddingLeft = point.x - textSize.width;
                        paddingTop = point.y - textSize.height;
                    }
                    else if (relativeRadian >= 3 * Math.PI / 2 && relativeRadian < 2 * Math.PI)
                    {
                        paddingLeft = point.x;
                        paddingTop = point.y - textSize.height;
                    }
                }
                else if (textPosition == TextPosition.Inside)
                {
                    // Inside labels use the opposite corner for each quadrant, so the text extends
                    // toward the centre of the ring.
                    currentNodeCoordinate = new _PolarCoordinateValue(nodeView._getLocation()._radius - offset, radian);
                    var point = coordinateSystemView._toPoint(currentNodeCoordinate);
                    var relativeRadian = this._normalizeRadian(currentNodeCoordinate, coordinateSystemView);
                    if (relativeRadian >= 0 && relativeRadian < Math.PI / 2)
                    {
                        paddingTop = point.y - textSize.height;
                        paddingLeft = point.x - textSize.width;
                    }
                    else if (relativeRadian >= Math.PI / 2 && relativeRadian < Math.PI)
                    {
                        paddingTop = point.y - textSize.height;
                        paddingLeft = point.x;
                    }
                    else if (relativeRadian >= Math.PI && relativeRadian < 3 * Math.PI / 2)
                    {
                        paddingTop = point.y;
                        paddingLeft = point.x;
                    }
                    else if (relativeRadian >= 3 * Math.PI / 2 && relativeRadian < 2 * Math.PI)
                    {
                        paddingTop = point.y;
                        paddingLeft = point.x - textSize.width;
                    }
                }
            }

            // Paddings stay null for a position other than these three, or for an angle outside
            // [0, 2π), and in that case the label is not laid out.
            if (paddingLeft.HasValue && paddingTop.HasValue)
            {
                _getTextView()._layout(render, DrawingFactory.buildRectangle(paddingLeft.Value, paddingTop.Value, textSize.width, textSize.height), context);
                this._setTextLocation(_getTextView()._getRectangle().center);
                this._setTextAngle(textAngle);
            }
        }

        private double _getAppropriateAngle(IPolarCoordinateValue coordinate, ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            var radian = this._normalizeRadian(coordinate, coordinateSystemView);
            // Angles in (π/2, 3π/2] are turned by half a circle so the text keeps the same reading
            // direction on both halves: 2.0 becomes about 5.14, while 1.0 and 5.0 stay as they
            // are.
            if (radian > Math.PI / 2)
            {
                if (radian <= 3 * Math.PI / 2)
                {
                    radian += Math.PI;
                }
            }

            return radian;
        }

        private double _normalizeRadian(IPolarCoordinateValue coordinate, ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            // Applies the coordinate system's radian adjustment first, so the quadrant tests see
            // the drawn angle rather than the stored one.
            var realCoordinate = coordinateSystemView._adjustPolarCoordinateRadian(coordinate);
            return coordinateSystemView._normalizeRadian(realCoordinate._radian);
        }

    }
}
