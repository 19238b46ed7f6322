/*
 * Builds one label view per data point for charts whose label option is the multi-functional kind.
 * The definition binds a plot definition to that option and creates the container view. For each
 * point, the container view builds a frame from the point's text option, then gives it a label
 * shape and an attachment agent manager built from the point's label content and option. A point
 * with no label content, or whose frame, shape or manager comes out null, gets no label view.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{

    public class _MultiFunctionalDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, IMultiFunctionalDataLabelOption>
    {
        public _MultiFunctionalDataPointLabelDefinition(IPlotDefinition plotDefinition, IMultiFunctionalDataLabelOption option)
            : base(plotDefinition, option)
        {
        }
        /// <summary>
        /// A new clone marker object is returned on every call, so no instance is shared between
        /// calls.
        /// </summary>
        protected override ICloneMaker<IMultiFunctionalDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _MultiFunctionalDataLabelOptionCloneMarker();
        }
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            return new _MultiFunctionalDataPointLabelContainerView(plotView, this);
        }
    }
    

    public class _MultiFunctionalDataPointLabelContainerView : _BaseDataPointLabelContainerView<IPlotView, IDataLabelDefinition, IDataLabelView>
    {
        public _MultiFunctionalDataPointLabelContainerView(IPlotView plotView, IDataLabelDefinition definition)
            : base(plotView, definition)
        {
        }

        /// <summary>
        /// The label content is checked first, so the option is never looked up for points that
        /// have nothing to show.
        /// </summary>
        protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            IDataLabelContent dataLabelContent = pointView._dataLabel();
            if (dataLabelContent == null)
            {
                return null;
            }

            // The cast uses 'as', so a text option of another type becomes null and is passed on
            // to the builders as null.
            IMultiFunctionalDataLabelOption option = pointView._getTextOption() as IMultiFunctionalDataLabelOption;
            var labelView = _DeafultDataLabelFrameBuilder._getBuilder(pointView, option)._build();
            if (labelView != null)
            {
                ILabelShapePrototype labelShape = null;
                IAttachmentAgentManager attachmentAgentManager = null;

                labelShape = _MultiFunctionalLabelShapeBuilder._build(dataLabelContent, option, this._buildTextStyle(option));
                attachmentAgentManager = _MultiFunctionalDataLabelAttachmentAgentBuilder._build(pointView, option);

                // The frame is dropped unless both parts were built, so no view is left with
                // content but no attachment, or the reverse.
                if (labelShape == null || attachmentAgentManager == null)
                {
                    return null;
                }

                labelView._setContent(labelShape);
                labelView._bind(attachmentAgentManager);
            }
            return labelView;
        }
    }

}
