/*
 * Data-label definition for point labels on swapped bar charts, created by the plugin when its
 * conditions hold. It supplies the swapped-bar clone maker for copying its options. It builds a
 * container view typed on the plot view, the option interface and this definition, passing itself
 * to that view.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSwappedBarAlignmentDataPointLabelDefinition : _BaseDataLabelDefinition<IGCESSwappedBarAlignmentDataLabelOption>
    {
        public _BelrovanSwappedBarAlignmentDataPointLabelDefinition(IPlotDefinition plotDefinition, IGCESSwappedBarAlignmentDataLabelOption option) : base(plotDefinition, option)
        {
        }
        protected override ICloneMaker<IGCESSwappedBarAlignmentDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANSwappedBarAlignmentDataLabelOptionCloneMarker();
        }
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            return new _BelrovanSwappedBarAlignmentDataPointLabelContainerView<IPlotView, IGCESSwappedBarAlignmentDataLabelOption, _BelrovanSwappedBarAlignmentDataPointLabelDefinition>(plotView, this);
        }
    }
}
