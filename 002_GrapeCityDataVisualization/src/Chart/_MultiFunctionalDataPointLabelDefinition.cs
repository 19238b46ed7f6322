/*
 * Binds a plot definition to a multi-functional option as a data label definition. The base class
 * clones its option through the clone maker returned here. Each plot view gets a container view
 * built around this definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _MultiFunctionalDataPointLabelDefinition : _BaseDataLabelDefinition<IMultiFunctionalDataLabelOption> {
        public _MultiFunctionalDataPointLabelDefinition(IPlotDefinition plotDefinition, IMultiFunctionalDataLabelOption option) : base(plotDefinition, option) { }
        protected override ICloneMaker<IMultiFunctionalDataLabelOption> _createDataLabelOptionCloneMarker() {
            return new _MultiFunctionalDataLabelOptionCloneMarker();
        }
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView) {
            return new _MultiFunctionalDataPointLabelContainerView<IPlotView, IMultiFunctionalDataLabelOption, _MultiFunctionalDataPointLabelDefinition>(plotView, this);
        }
    }
}
