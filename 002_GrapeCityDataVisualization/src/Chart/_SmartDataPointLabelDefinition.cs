/*
 * Data label definition created by the smart label plugin. It copies its text option through
 * _PlotConfigTextOptionCloneMarker. It builds a _SmartDataPointLabelContainerView only for
 * Cartesian plot views and returns null for any other plot view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SmartDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, IPlotConfigTextOption>
    {
        public _SmartDataPointLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option)
            :base(plotDefinition, option)
        {
        }

        protected override ICloneMaker<IPlotConfigTextOption> _createDataLabelOptionCloneMarker()
        {
            return new _PlotConfigTextOptionCloneMarker();
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            // Passing this definition lets the container view read the option.
            if (plotView is ICartesianPlotView)
            {
                return new _SmartDataPointLabelContainerView((plotView as ICartesianPlotView), this);
            }
            return null;
        }
    }
}
