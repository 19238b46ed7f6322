/*
 * Holds the data point label option for a cartesian plot, supplies a clone maker for that option,
 * and builds a _BELROVANDataPointLabelContainerView when the option's scope allows data point
 * labels.
 */
using GrapeCity.DataVisualization.Options;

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

        /// <summary>
        /// Returns the stored option itself.
        /// </summary>
        public Options.IGCESDataLabelOption _getBelrovanDataLabelOption()
        {
            return _option;
        }
        /// <summary>
        /// A null scope is accepted. Otherwise only "dataPoint" and "dataPointLeaf" build a view,
        /// and any other scope returns null so that no container is made.
        /// </summary>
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
