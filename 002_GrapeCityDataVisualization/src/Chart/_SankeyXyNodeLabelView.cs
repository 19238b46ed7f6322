/*
 * Places a Sankey node's label against the node's rectangle and lays out its text view there. The
 * label is measured first. A top-left corner is then chosen from the text position (center,
 * outside or inside) and the placement side, shifted by the configured offset. That rectangle
 * drives the text view's layout. The label location is then set to the text view's center, and the
 * angle comes from the option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyNodeLabelView : _SankeyNodeLabelView<ISankeyXyNodeView>
    {
        public _SankeyXyNodeLabelView(
            ISankeyXyNodeView nodeView,
            string text,
            GrapeCity.DataVisualization.Options.IPlotConfigTextOption option)
            : base(nodeView, text, option)
        {
        }

        protected override ISankeyXyNodeView _getNodeView()
        {
            return _owner;
        }

        public override void _layout(IRender render, IRenderContext context)
        {
            var nodeRect = _getNodeView()._getRectangle();
            var textPosition = _getTextPosition(_textOption);
            var maxWidth = _getMaxWidth(_textOption);

            var placement = _textOption.placement;
            var position = _getPosition(placement);

            var offset = _textOption.offset;

            // The node's top-left corner is the default, and it stays in effect when the text is
            // not centered and the placement matches no side below.
            double textX = nodeRect.left, textY = nodeRect.top;

            // The label is measured before any branch because every side centers on, or shifts by,
            // the label's own width and height.
            var labelSize = _measureLabelSize(render,
                DrawingFactory.buildSize(maxWidth, 20))._size;

            // A centered text position overrides placement, so the label sits on the node's center
            // whatever side is configured.
            if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Center)
            {
                var centerPoint = nodeRect.center.clone();
                textX = centerPoint.x - labelSize.width / 2;
                textY = centerPoint.y - labelSize.height / 2;

            }
            else if (position == Options.Position.Top)
            {
                var point = DrawingFactory.buildPoint (nodeRect.left + nodeRect.width / 2, nodeRect.top);

                textX = point.x - labelSize.width / 2;
                // Outside puts the label above the top edge, its bottom offset away from the edge;
                // inside puts its top offset below that edge.
                if (textPosition == Options.TextPosition.Outside)
                {
                    textY = point.y - labelSize.height - offset;
                }
                else
                {
                    textY = point.y + offset;
                }
            }
            else if (position== Options.Position.Left)
            {
                var point = DrawingFactory.buildPoint (nodeRect.left, nodeRect.top + nodeRect.height / 2);
                textY = point.y - labelSize.height / 2;
                if (textPosition == Options.TextPosition.Outside)
                {
                    textX = point.x - labelSize.width - offset;
                }
                else
                {
                    textX = point.x + offset;
                }
            }
            else if (position == Options.Position.Right)
            {
                // Example: node left 100, top 50, width 20, height 200, label 40 by 12, offset 5.
                // The anchor is (120, 150) and textY is 144. Outside gives textX 125; inside gives
                // 120 - 40 - 5 = 75, so the label ends 5 inside the right edge.
                var point = DrawingFactory.buildPoint (nodeRect.right, nodeRect.top + nodeRect.height / 2);
                textY = point.y - labelSize.height / 2;
                if (textPosition == Options.TextPosition.Outside)
                {
                    textX = point.x + offset;
                }
                else
                {
                    textX = point.x - labelSize.width - offset;
                }
            }
            else if (position == Options.Position.Bottom)
            {
                var point = DrawingFactory.buildPoint (nodeRect.left + nodeRect.width / 2, nodeRect.bottom);
                textX = point.x - labelSize.width / 2;
                if (textPosition == Options.TextPosition.Outside)
                {
                    textY = point.y + offset;
                }
                else
                {
                    textY = point.y - labelSize.height - offset;
                }
            }

            var textRect = DrawingFactory.buildRectangle(textX, textY, labelSize.width, labelSize.height);

            _getTextView()._layout(render, textRect, context);
            // The location is read back from the text view after its layout, so it follows the
            // rectangle the text view settled on rather than textRect as built.
            _setTextLocation(_getTextView()._getRectangle().center);
            _setTextAngle(_getTextAngleFromOption(_textOption));
        }
    }
}
