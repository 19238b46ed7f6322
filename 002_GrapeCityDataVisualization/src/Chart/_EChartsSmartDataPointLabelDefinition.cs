/*
 * Defines smart data-point labels for a plot: it passes the plot definition and option to the base
 * definition, supplies a shared option clone maker, and creates the label container view bound to
 * itself.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _EChartsSmartDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, IDataLabelOption>
	{
		public _EChartsSmartDataPointLabelDefinition(IPlotDefinition plotDefinition, IBelrovanRadialPlotSmartDataLabelOption echartsSmartDataLabelOption)
			: base(plotDefinition, echartsSmartDataLabelOption)
		{
		}

		protected override ICloneMaker<IDataLabelOption> _createDataLabelOptionCloneMarker()
		{
			return _EChartsDataLabelOptionCloneMarker._defaultCloneMarker;
		}

		public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
		{
			return new _EChartsSmartDataPointLabelContainerView(plotView, this);
		}
	}
}
