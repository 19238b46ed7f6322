/*
 * Data-label definition for bar cartesian plots. It builds a cluster label container view only
 * when the bars are not stacked, and it uses its own clone maker for the label option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanBarCartesianClusterLabelDefinition: _BaseDataLabelDefinition<IGCESDataLabelOption>
    {
        public _BelrovanBarCartesianClusterLabelDefinition(IPlotDefinition plotDefinition, IGCESDataLabelOption option) : base(plotDefinition, option)
        {
        }
        protected override ICloneMaker<IGCESDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANDataLabelOptionCloneMarker();
        }

        /// <summary>
        /// Stacked bar views, non-bar views and non-cartesian views all get null, so this
        /// definition supplies no container for them.
        /// </summary>
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            if (plotView is ICartesianPlotView)
            {
                if (plotView is IBarCartesianPlotView)
                {
                    var view = plotView as IBarCartesianPlotView;
                    if (!view._isStack())
                    {
                        return new _BelrovanBarCartesianClusterLabelContainerView<ICartesianPlotView,IGCESDataLabelOption, _BelrovanBarCartesianClusterLabelDefinition>(view, this);
                    }
                }
            }
            return null;
        }
    }
}
