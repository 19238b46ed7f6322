using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Returns one shared waterfall plugin made on the first call; Synchronized makes concurrent
	/// first calls build only one.
	/// </summary>
	public class _WaterfallPlotUtility
	{
		private static IPlugin _plugin;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildPlotPlugin()
		{
			if (_plugin == null)
			{
				_plugin = new _WaterfallPlotPlugin();
			}
			return _plugin;
		}
	}
}
