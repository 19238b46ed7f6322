/*
 * Supplies one shared plot-order plugin of type "excel", created lazily on the first buildPlugin
 * call. The Synchronized attribute makes concurrent first calls create a single instance. The
 * plugin returns an _ExcelPlotViewOrderPolicy only for coordinate system views that carry plot
 * views.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

	public class ExcelPlotOrderFactory
	{
		static IPlugin _plugin;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin buildPlugin()
		{
			if (_plugin == null)
			{
				_plugin = new _ExcelPlotOrderPlugin();
			}
			return _plugin;
		}
	}

	public class _ExcelPlotOrderPlugin : IPlotViewOrderPolicyBuilder, IQueryInterface, IPlugin
	{
		public _ExcelPlotOrderPlugin()
		{
			this.name = "excel_plotorder_plugin";
			this.type = "excel";
			this.priority = -1;
		}

		public IPlotViewOrderPolicy _buildPlotViewOrderPolicy(ICoordinateSystemView coordinateSystemView)
		{
			if (coordinateSystemView is ICoordinateSystemViewWithPlotViews)
			{
				return new _ExcelPlotViewOrderPolicy(coordinateSystemView as ICoordinateSystemViewWithPlotViews);
			}
			// Views without plot views get no policy, so callers must handle null.
			return null;
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			if (!(name == "IPlugin" || name == "IPlotViewOrderPolicyBuilder")) return null;
			return this;
		}
	}
}
