// Copies kept out of the build, moved unchanged from DataLabelDefinition.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Data label settings for one plot; builds the label container for each plot view.
	/// </summary>
	public interface IDataLabelDefinition : IDefinition, IWithDvConfigOption, IWithPlotDefinition
	{
		IDataLabelOption _getDataLabelOption();
		/// <summary>
		/// Returns a copy, so callers can change the option without touching the definition's own.
		/// </summary>
		IDataLabelOption _cloneOfDataLabelOption();

		IDataLabelContainerView _buildLabelContainerView(IPlotView plotView);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataLabelDefinitionBuilder : IQueryInterface
	{
		/// <summary>
		/// Takes the plot's text option and a plugin option.
		/// </summary>
		IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option,
			IConfigPluginOption pluginOption);
	}
}
