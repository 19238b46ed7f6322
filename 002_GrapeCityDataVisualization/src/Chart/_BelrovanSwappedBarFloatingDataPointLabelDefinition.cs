/*
 * Label definition for floating data labels on bars with swapped axes, holding the plot definition
 * and a floating option. It supplies the clone maker for its option type and creates the container
 * view that lays out the labels, but only for bar cartesian plot views.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSwappedBarFloatingDataPointLabelDefinition : _BaseDataLabelDefinition<IGCESSwappedBarFloatingDataLabelOption>
    {
        public _BelrovanSwappedBarFloatingDataPointLabelDefinition(IPlotDefinition plotDefinition, IGCESSwappedBarFloatingDataLabelOption option) : base(plotDefinition, option)
        {

        }

        /// <summary>
        /// A new clone maker is returned on each call.
        /// </summary>
        protected override ICloneMaker<IGCESSwappedBarFloatingDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANSwappedBarFloatingDataLabelOptionCloneMarker();
        }

        /// <summary>
        /// Any plot view that is not a bar cartesian plot view gets no container, shown by a null
        /// result.
        /// </summary>
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            if (!(plotView is IBarCartesianPlotView))
            {
                return null;
            }

            // The container is typed on bar plot views, the floating option and this definition,
            // and receives this definition.
            return new _BelrovanSwappedBarFloatingDataPointLabelContainerView<IBarCartesianPlotView, IGCESSwappedBarFloatingDataLabelOption, _BelrovanSwappedBarFloatingDataPointLabelDefinition>((IBarCartesianPlotView)plotView, this);
        }
    }
}
