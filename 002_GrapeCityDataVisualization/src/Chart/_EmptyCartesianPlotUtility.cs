/*
 * Hands out one shared _EmptyCartesianPlotPlugin, which is created on the first call.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _EmptyCartesianPlotUtility
	{
		private static IPlugin _plugin = null;

		/// <summary>
		/// Synchronized locks on the type, so concurrent first calls still create only one plugin.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static IPlugin _buildPlotPlugin()
		{
			if (_plugin == null)
			{
				_plugin = new _EmptyCartesianPlotPlugin();
			}
			return _plugin;
		}
	}
}
