/*
 * Declares a default data-point label definition that exposes its plot text configuration option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDefaultDataPointLabelDefinition : IDataLabelDefinition
	{
		IPlotConfigTextOption _getPlotConfigTextOption();
	}
}
