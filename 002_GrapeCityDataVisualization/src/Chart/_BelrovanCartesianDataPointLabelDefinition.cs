/*
 * Defines a data label definition that supplies its own option clone maker and builds a data point
 * label container view for a plot view. The view is built only when the option's scope is null,
 * "clusterLabel" or "cluster", and any other scope yields no container.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanCartesianDataPointLabelDefinition : _BaseDataLabelDefinition<IGCESDataLabelOption>
    {
        public _BelrovanCartesianDataPointLabelDefinition(IPlotDefinition plotDefinition, IGCESDataLabelOption option) : base(plotDefinition, option)
        {
        }
        protected override ICloneMaker<IGCESDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANDataLabelOptionCloneMarker();
        }
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            string scope = this._option.scope;
            bool flag = scope != null;
            if (flag)
            {
                bool flag2 = scope == "clusterLabel" || scope == "cluster";
                if (!flag2)
                {
                    return null;
                }
            }
            // The new view gets the plot view as owner and this definition as its typed
            // definition.
            return new _BELROVANDataPointLabelContainerView<IPlotView, IGCESDataLabelOption, _BelrovanCartesianDataPointLabelDefinition>(plotView, this);
        }
    }
}
