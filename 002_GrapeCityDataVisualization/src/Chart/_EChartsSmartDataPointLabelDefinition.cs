using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _EChartsSmartDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, IBelrovanRadialPlotSmartDataLabelOption>
	{
		public _EChartsSmartDataPointLabelDefinition(IPlotDefinition plotDefinition, IBelrovanRadialPlotSmartDataLabelOption echartsSmartDataLabelOption)
			: base(plotDefinition, echartsSmartDataLabelOption)
		{
		}

		public override ICloneMaker<IDataLabelOption> _getDataLabelOptionCloneMarker()
		{
			return _EChartsDataLabelOptionCloneMarker._defaultCloneMarker;
		}

		public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
		{
			return new _EChartsSmartDataPointLabelContainerView(plotView, this);
		}
	}
}
