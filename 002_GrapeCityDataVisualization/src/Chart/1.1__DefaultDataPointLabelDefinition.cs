/*
 * Defines the default data-point label. It holds a plot definition and a text option through its
 * base class, supplies the clone maker for that option, and builds the label container view that
 * lays these labels out for a plot view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotConfigTextOption>
    {
       
        public _DefaultDataPointLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option) : base(plotDefinition, option)
        {
        }

        protected override ICloneMaker<IPlotConfigTextOption> _createDataLabelOptionCloneMarker()
        {
            return new _PlotConfigTextOptionCloneMarker();
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            return new _DefaultDataPointLabelContainerView<IPlotView, IPlotConfigTextOption, _DefaultDataPointLabelDefinition>(plotView, this);
        }
    }
}
