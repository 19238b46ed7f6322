/*
 * Describes Sankey node labels and, given a plot view, builds the label container that fits the
 * plot's layout. An Xy plot view gets a container with the Xy label builder, a radial one gets the
 * radial builder, and any other view gets null. Copies of the text option are made by
 * _PlotConfigTextOptionCloneMarker.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeLabelDefinition : _BaseDataLabelDefinition<IPlotConfigTextOption>, ISankeyNodeLabelDefinition
    {
        public _SankeyNodeLabelDefinition(ISankeyPlotDefinition plotDefinition, IPlotConfigTextOption option)
          : base(plotDefinition, option)
        {

        }

        protected override ICloneMaker<IPlotConfigTextOption> _createDataLabelOptionCloneMarker()
        {
            return new _PlotConfigTextOptionCloneMarker();
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            // Xy is tested first, so a view that is both kinds gets the Xy container.
            if (plotView is IXySankeyPlotView)
            {
                var builder = new _SankeyXyNodeLabelViewBuilder();
                return new _SankeyNodeLabelContainerView<IXySankeyPlotView, IPlotConfigTextOption, _SankeyNodeLabelDefinition>(plotView as IXySankeyPlotView, this, builder);
            }

            if (plotView is IRadialSankeyPlotView)
            {
                var builder = new _SankeyRadialNodeLabelViewBuilder();
                return new _SankeyNodeLabelContainerView<IRadialSankeyPlotView, IPlotConfigTextOption, _SankeyNodeLabelDefinition>(plotView as IRadialSankeyPlotView, this, builder);
            }

            return null;
        }
    }
}
