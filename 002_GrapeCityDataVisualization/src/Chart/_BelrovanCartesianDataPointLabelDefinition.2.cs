using Tscp_22ace686095f41eb9b35a1a2703e4114;
using Tscp_c881824e86664cd1b37edfa8172a8eaf;
using Tscp_21a6cb2786d14d2a8ea937adea59776b;
using Tscp_790b6cf5f02642819603a620230b8d5f;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanCartesianDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, Options.IGCESDataLabelOption>, IBelrovanDataLabelDefinition, IDataLabelDefinition, IDefinition, Options.IWithDvConfigOption, IWithPlotDefinition
    {
        public _BelrovanCartesianDataPointLabelDefinition(IPlotDefinition plotDefinition, Options.IGCESDataLabelOption option) : base(plotDefinition, option)
        {
        }

        protected override ICloneMaker<Options.IGCESDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANDataLabelOptionCloneMarker();
        }

        public Options.IGCESDataLabelOption _getBelrovanDataLabelOption()
        {
            return _option;
        }
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            string scope = _option.scope;
            if (scope != null)
            {
                if (!((scope == "dataPoint") || (scope == "dataPointLeaf")))
                {
                    return null;
                }
            }
            return new _BELROVANDataPointLabelContainerView(plotView, this);
        }
    }
}
