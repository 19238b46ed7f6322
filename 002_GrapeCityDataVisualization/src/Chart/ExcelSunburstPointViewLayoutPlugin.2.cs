/*
 * Supplies the layout policy that sunburst plots use for their point views, exposed through
 * queryInterface and the policy builder. The builder hands back this same instance for sunburst
 * plot views only. _shouldFilter returns true for any non-sunburst view and for a sunburst view
 * with a null key, a depth of 1 or less, or a layout value of zero or below. The layout value is
 * read directly from the point view's data summary value.
 */
using GrapeCity.DataVisualization.Infographics;
namespace GrapeCity.DataVisualization.Chart
{
	public class ExcelSunburstPointViewLayoutPlugin : IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface, IPlugin
	{

		private string _name;
		public string name
		{
			get
			{
				return _name;
			}
			private set
			{
				_name = value;
			}
		}

		private string _type;
		public string type
		{
			get
			{
				return _type;
			}
			private set
			{
				_type = value;
			}
		}

		private double _priority;
		public double priority
		{
			get
			{
				return _priority;
			}
			private set
			{
				_priority = value;
			}
		}
		/// <summary>
		/// Checks are ordered so the summary value is only read for views that have a key and a
		/// depth above 1.
		/// </summary>
		public bool _shouldFilter(IHierarchicalPointView pointView)
		{
			if (pointView is ISunburstPointView)
			{
				var spv = pointView as ISunburstPointView;
				if (spv._key() == null) return true;
				if (spv._depth() <= 1) return true;
				if (_getLayoutVisualValue(spv) <= 0)return true;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Non-sunburst views get 0; _shouldFilter never reaches this for them because it returns
		/// true first.
		/// </summary>
		public double _getLayoutVisualValue(IHierarchicalPointView pointView)
		{
			if (pointView is ISunburstPointView)
			{
				var spv = pointView as ISunburstPointView;
				return _getVisualValue(spv);
			}
			return 0;
		}
		private double _getVisualValue(ISunburstPointView a)
		 {
			return a._getDataSummaryValue();
		}
		/// <summary>
		/// Shared instance built with the constructor's fixed name, type and priority.
		/// </summary>
		public static readonly ExcelSunburstPointViewLayoutPlugin defaultPlugin = new ExcelSunburstPointViewLayoutPlugin();

		public ExcelSunburstPointViewLayoutPlugin()
		{
			name = "pointViewLayoutPolicy";
			type = "treemap";
			priority = 1;
		}

		/// <summary>
		/// Yields a policy only when the plot view is both hierarchical and a sunburst view; any
		/// other plot gets null.
		/// </summary>
		public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
		{
			if (plotView is IHierarchicalPlotView)
			{
				if (plotView is ISunburstPlotView)
				{
					return this;
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			if (name == "IHierarchicalPointViewLayoutPolicy")
			{
				return this;
			}
			if (name == "IHierarchicalPointViewLayoutPolicyBuilder")
			{
				return this;
			}
			return null;
		}
	}
}
