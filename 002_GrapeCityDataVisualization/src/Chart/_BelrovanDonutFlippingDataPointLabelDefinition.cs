/*
 * Data label definition for donut flipping options that plugs the donut flipping clone maker and
 * label container view into the shared base definition.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanDonutFlippingDataPointLabelDefinition : _BaseDataLabelDefinition<IGCESDonutFlippingDataLabelOption>
    {

        public _BelrovanDonutFlippingDataPointLabelDefinition(IPlotDefinition plotDefinition, IGCESDonutFlippingDataLabelOption option) : base(plotDefinition, option)
        {
        }

        protected override ICloneMaker<IGCESDonutFlippingDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANDonutFlippingDataLabelOptionCloneMarker();
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            // Each call creates a new container view bound to this definition and the given plot
            // view.
            return new _BelrovanDonutFlippingDataPointLabelContainerView<IPlotView, IGCESDonutFlippingDataLabelOption, _BelrovanDonutFlippingDataPointLabelDefinition>(plotView, this);
        }
    }
}
