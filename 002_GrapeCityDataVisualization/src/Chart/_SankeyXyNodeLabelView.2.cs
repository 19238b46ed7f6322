/*
 * Positions a Sankey node's label box next to, inside or centered on the node's rectangle, then
 * lays out the text view in that box and records its center and angle. The label is measured
 * against a size of the option's maximum width by 20, and the option's text position, placement
 * and offset choose where the box goes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _SankeyXyNodeLabelView : _SankeyNodeLabelView<ISankeyXyNodeView>
    {
        public _SankeyXyNodeLabelView(ISankeyXyNodeView nodeView, string text, IPlotConfigTextOption option) : base(nodeView, text, option)
        {
        }

        protected override ISankeyXyNodeView _getNodeView()
        {
            return _owner;
        }

        public override void _layout(IRender render, IRenderContext context)
        {
            var nodeRectange = _getNodeView()._getRectangle();
            var option = _textOption;
            var textPosition = _getTextPosition(option);
            var maxWidth = _getMaxWidth(option);
            var placement = option.placement;
            var position = _getPosition(placement);
            var offset = option.offset;
            var size = _measureLabelSize(render, DrawingFactory.buildSize(maxWidth, 20))._size;
            // Placements matching none of the four sides below leave the box at the node's
            // top-left corner.
            double left = nodeRectange.left, top = nodeRectange.top;
            if (textPosition == TextPosition.Center)
            {
                // Centered text ignores placement and offset.
                var center = nodeRectange.center.clone();
                left = center.x - size.width / 2;
                top = center.y - size.height / 2;
            }
            else
            {
                // With Start the box sits outside the chosen side of the node, offset away from
                // it; otherwise it sits inside that edge, offset inward.
                if (position == Position.Top)
                {
                    var center = DrawingFactory.buildPoint(nodeRectange.left + nodeRectange.width / 2, nodeRectange.top);
                    left = center.x - size.width / 2;
                    if (textPosition == TextPosition.Start)
                    {
                        top = center.y - size.height - offset;
                    }
                    else
                    {
                        top = center.y + offset;
                    }
                }
                else if (position == Position.Left)
                {
                    // Example: node left 100, top 50, height 200, label 60 by 20, offset 5, Start:
                    // center is (100, 150), so top is 140 and left is 100 - 60 - 5 = 35, ending 5
                    // units before the node.
                    var center = DrawingFactory.buildPoint(nodeRectange.left, nodeRectange.top + nodeRectange.height / 2);
                    top = center.y - size.height / 2;
                    if (textPosition == TextPosition.Start)
                    {
                        left = center.x - size.width - offset;
                    }
                    else
                    {
                        left = center.x + offset;
                    }
                }
                else if (position == Position.Right)
                {
                    var center = DrawingFactory.buildPoint(nodeRectange.right, nodeRectange.top + nodeRectange.height / 2);
                    top = center.y - size.height / 2;
                    if (textPosition == TextPosition.Start)
                    {
                        left = center.x + offset;
                    }
                    else
                    {
                        left = center.x - size.width - offset;
                    }
                }
                else if (position == Position.Bottom)
                {
                    var center = DrawingFactory.buildPoint(nodeRectange.left + nodeRectange.width / 2, nodeRectange.bottom);
                    left = center.x - size.width / 2;
                    if (textPosition == TextPosition.Start)
                    {
                        top = center.y + offset;
                    }
                    else
                    {
                        top = center.y - size.height - offset;
                    }
                }
            }
            // The text view is laid out before its rectangle is read, so the stored location is
            // the center of this freshly placed box.
            _getTextView()._layout(render, DrawingFactory.buildRectangle(left, top, size.width, size.height), context);
            _setTextLocation(_getTextView()._getRectangle().center);
            _setTextAngle(_getTextAngleFromOption(option));
        }
    }
}
