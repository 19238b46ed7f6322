/*
 * Default builder: answers queryInterface only for "SunburstPlotViewLayout" and returns a new
 * default layout for any non-null plot view, ignoring the option.
 */
namespace GrapeCity.DataVisualization.Chart;

public class _DefaultSunburstPlotViewLayoutBuilder : ISunburstPlotViewLayoutBuilder, IQueryInterface
{
	public IQueryInterface queryInterface(string name)
	{
		if (name == "SunburstPlotViewLayout")
		{
			return this;
		}
		return null;
	}

	public ISunburstPlotViewLayout _buildPlotViewLayout(ISunburstPlotView plotView, GrapeCity.DataVisualization.Options.IConfigPluginOption option)
	{
		if (plotView != null)
		{
			return new _DefaultSunburstPlotViewLayout();
		}
		return null;
	}
}
