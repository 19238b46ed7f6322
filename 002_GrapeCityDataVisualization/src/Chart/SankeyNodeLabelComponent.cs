/*
 * Chooses how Sankey node labels are laid out by building a label container view that matches the
 * kind of plot view. XY and radial Sankey views each get the same generic container, paired with
 * their own label view builder. Any other view yields null, so callers must handle having no
 * labels.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, IPlotConfigTextOption>, ISankeyNodeLabelDefinition
    {
        public _SankeyNodeLabelDefinition(ISankeyPlotDefinition plotDefinition, IPlotConfigTextOption option) : base(plotDefinition, option)
        {
        }

        /// <summary>
        /// Overrides the base hook to supply the clone maker used for IPlotConfigTextOption values.
        /// </summary>
        protected override ICloneMaker<IPlotConfigTextOption> _createDataLabelOptionCloneMarker()
        {
            return new _PlotConfigTextOptionCloneMarker();
        }

        /// <summary>
        /// The type checks run in order, so a view that implemented both Sankey interfaces would
        /// get the XY builder.
        /// </summary>
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            if (plotView is ISankeyXyPlotView)
            {
                return new _SankeyNodeLabelContainerView<ISankeyXyPlotView>(plotView as ISankeyXyPlotView, this, new _SankeyXyNodeLabelViewBuilder());
            }

            if (plotView is ISankeyRadialPlotView)
            {
                return new _SankeyNodeLabelContainerView<ISankeyRadialPlotView>(plotView as ISankeyRadialPlotView, this, new _SankeyRadialNodeLabelViewBuilder());
            }
            return null;
        }
    }
}
