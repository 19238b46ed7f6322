/*
 * Builds the label view for each data point of a plot from a multi-functional data label option. A
 * frame comes from the default frame builder for the point. A label shape and an attachment agent
 * manager are then built from the point's label and option. The shape is set as the frame's
 * content and the manager is bound to it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MultiFunctionalDataPointLabelContainerView<TOwnerView, TOption, TDefinition>
        : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView>
        where TOwnerView : class, IPlotView
        where TOption : class, Options.IDataLabelOption
        where TDefinition : class, IDataLabelDefinition, Options.IWithOption<TOption>
    {
        public _MultiFunctionalDataPointLabelContainerView(
            TOwnerView owner, TDefinition definition
        ) : base(owner, definition)
        {
            
        }

        protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            // Points without a data label get no view.
            var dataLabel = pointView._dataLabel();
            if (dataLabel == null)
                return null;
            // textOption is null when the point's text option is not the multi-functional kind,
            // and it is passed to the builders in that state.
            var textOption = pointView._getTextOption() as Options.IMultiFunctionalDataLabelOption;
            var view = _DeafultDataLabelFrameBuilder._getBuilder(pointView, textOption)._build();
            if (view != null)
            {
                ILabelShapePrototype labelShapePrototype = _MultiFunctionalLabelShapeBuilder._build(dataLabel, textOption, _buildTextStyle(textOption));
                // If either the shape or the agent manager cannot be built, null is returned
                // instead of a frame that lacks its content or its attachment.
                if (labelShapePrototype == null) return null;
                IAttachmentAgentManager agentManager = _MultiFunctionalDataLabelAttachmentAgentBuilder._build(pointView, textOption);
                if (agentManager == null) return null;

                view._setContent(labelShapePrototype);
                view._bind(agentManager);
            }
            // A null frame from the builder comes back as null.
            return view;
        }
    }
}
