/*
 * Builds data labels for bar points on xy cartesian plots, but only when the point view reports
 * swapped axes. _createDataPointLabelView checks that the point has label content, is an xy bar
 * point and has swapped axes, and it returns null if any check fails. It then builds the frame
 * with _createPointDataLabel and the shape with _createShape. It binds the frame to a manager
 * holding one swapped bar alignment agent configured from the option's hAlign and vAlign. The
 * shape is chosen by an explicit Bubble shape type, so Default falls through to the plain label.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class
      _BelrovanSwappedBarAlignmentDataPointLabelContainerView<TOwnerView, TOption, TDefinition>
      : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView>
      where TOwnerView : class, IPlotView where TOption : class, IDataLabelOption
      where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        public _BelrovanSwappedBarAlignmentDataPointLabelContainerView
        (TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }

        /// <summary>
        /// Any point that is not an xy bar point, or whose axes are not swapped, yields null, so
        /// the base container creates no label for it.
        /// </summary>
        protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            IGCESSwappedBarAlignmentDataLabelOption option;
            _GeneralPointDataLabelFrame point;

            var content = pointView._dataLabel();
            if (content == null)
            {
                return null;
            }

            if (pointView is IBarXyCartesianPointView)
            {
                var view = pointView as IBarXyCartesianPointView;
                // The swap flag is read from the point view itself rather than from the plot
                // definition's config option.
                if (view._getSwapAxes())
                {
                    // The text option is cast to the swapped bar alignment option; its hAlign and
                    // vAlign feed the agent, and its angle, offset and styles feed the frame and
                    // shape.
                    option = view._getTextOption()
                    as IGCESSwappedBarAlignmentDataLabelOption;
                    point = _createPointDataLabel(view, option);
                    if (point != null)
                    {
                        var shape = _createShape(content, option);
                        // A single agent positions the label against the bar using the horizontal
                        // and vertical alignment taken from the option.
                        var agentManager = new _AttachmentAgentManager(new[]
                        {
                            new
                            _BELROVANSwappedBarAlignmentPointAttachmentAgent(view, option.hAlign, option.vAlign)
                        });

                        // If either the shape or the manager is missing, no label is returned for
                        // this point.
                        if (shape == null || agentManager == null)
                        {
                            return null;
                        }

                        point._setContent(shape);
                        point._bind(agentManager);
                    }

                    return point;
                }
            }

            return null;
        }

        /// <summary>
        /// Only rotate is copied from angle, and no relative rotation is set. The offset is parsed
        /// from the option, and a null parse result leaves the frame's default x and y offsets in
        /// place.
        /// </summary>
        _GeneralPointDataLabelFrame
        _createPointDataLabel(IBarXyCartesianPointView pointView,
        IGCESSwappedBarAlignmentDataLabelOption option)
        {
            var point = new _GeneralPointDataLabelFrame(pointView, option.connectingLineStyle);
            point.rotate = option.angle;
            var offset = _AnnotationLib._parseCoordinateValue(option.offset);
            if (offset != null)
            {
                point.xOffset = offset.x;
                point.yOffset = offset.y;
            }
            return point;
        }

        ILabelShapePrototype _createShape(IDataLabelContent content,
        IGCESSwappedBarAlignmentDataLabelOption option)
        {
            // Only the Bubble shape type produces a bubble label with its own textStyle. Default
            // and all other types produce a plain label shape styled through _buildTextStyle.
            if (option.shape == DataLabelShapeType.Bubble)
            {
                _BubbleLabel bubbleLabel = new _BubbleLabel(content.text);
                bubbleLabel.junctionLayouter
                = new _BELROVANSwappedBarAlignmentBubbleJunctionLayouter(option, bubbleLabel);
                bubbleLabel.backgroundStyle = option.style;
                bubbleLabel.textStyle = option.textStyle;
                return bubbleLabel;
            }
            else
            {
                var label = new _LabelShape(content.text, _buildTextStyle(option));
                label.junctionLayouter
                = new _BELROVANSwappedBarAlignmentJunctionLayouter(option, label);
                label.backgroundStyle = option.style;
                return label;
            }
        }
    }
}
