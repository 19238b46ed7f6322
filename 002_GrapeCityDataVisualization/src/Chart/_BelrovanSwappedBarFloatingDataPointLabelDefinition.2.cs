using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents a belrovan swapped bar floating data label definition.
    /// </summary>
    public class _BelrovanSwappedBarFloatingDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, IGCESSwappedBarFloatingDataLabelOption>,
        IBelrovanSwappedBarFloatingDataPointLabelDefinition
    {
        /// <summary>
        /// Initializes a new instance of the _BelrovanSwappedBarFloatingDataPointLabelDefinition class.
        /// </summary>
        /// <param name="plotDefinition">The plot definition.</param>
        /// <param name="option">The option defines how to render the belrovan swapped bar floating data point.</param>
        public _BelrovanSwappedBarFloatingDataPointLabelDefinition(IPlotDefinition plotDefinition, IGCESSwappedBarFloatingDataLabelOption option)
            : base(plotDefinition, option)
        {}

        protected override ICloneMaker<IGCESSwappedBarFloatingDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANSwappedBarFloatingDataLabelOptionCloneMarker();
        }

        public IGCESSwappedBarFloatingDataLabelOption _getBelrovanSwappedBarFloatingDataLabelOption()
        {
            return _option;
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            return new _BelrovanSwappedBarFloatingDataPointLabelContainerView(plotView, this);
        }
    }
}
