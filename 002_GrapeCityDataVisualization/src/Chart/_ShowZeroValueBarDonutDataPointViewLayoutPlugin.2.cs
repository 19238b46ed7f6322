/*
 * Keeps zero-value bar segments visible on cartesian and radial bar plots by giving a donut slice
 * with no sweep a small fixed angle. buildViewLayout accepts only bar cartesian plot views in
 * those two axis modes and returns itself as the layout. queryInterface answers for the
 * view-layout plugin key and its own key before deferring to the base class. A shared default
 * instance is exposed with priority 60.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ShowZeroValueBarDonutDataPointViewLayoutPlugin : _BaseBarDonutDataPointViewLayout, IViewLayoutBuilder, IQueryInterface, IPlugin
	{
		public string name
		{
			get
			{
				return this._name;
			}
			private set
			{
				this._name = value;
			}
		}

		public string type
		{
			get
			{
				return this._type;
			}
			private set
			{
				this._type = value;
			}
		}

		public double priority
		{
			get
			{
				return this._priority;
			}
			private set
			{
				this._priority = value;
			}
		}

		public _ShowZeroValueBarDonutDataPointViewLayoutPlugin()
		{
			this.name = "";
			this.type = _BuildInViewLayoutBuilderCollection._pluginType;
			this.priority = 60.0;
		}

		public override IDonutShape layout(IDonutShape donut, bool swap)
		{
			// The constant Math.PI / 72 is 2.5 degrees, so a slice that starts at angle a with
			// sweep 0 is drawn from a to a + 2.5 degrees. When swap is true, or the sweep is
			// nonzero, the shape is returned unchanged.
			if (!swap && donut.sweepAngle == 0.0)
			{
				return new _DonutShape(donut.center, donut.radius, donut.innerRadius, donut.startAngle, Math.PI / 72.0);
			}
			return donut;
		}

		public IQueryInterface buildViewLayout(IViewModel owner)
		{
			IPlotView plotView = _PlotViewModelUtility._toPlotView(owner);
			if (plotView != null && plotView is IBarCartesianPlotView)
			{
				AxisMode axisMode = (plotView as IBarCartesianPlotView)._getCartesianPlotDefinition()._getAxisMode();
				AxisMode axisMode2 = axisMode;
				if (axisMode2 == AxisMode.Cartesian || axisMode2 == AxisMode.Radial)
				{
					return this;
				}
			}
			return null;
		}

		public override IQueryInterface queryInterface(string name)
		{
			if (name == "++ViewLayoutPlugin" || name == "++ShowZeroValueBarDonutDataPointViewLayout")
			{
				return this;
			}
			return base.queryInterface(name);
		}

		public static readonly _ShowZeroValueBarDonutDataPointViewLayoutPlugin defaultPlugin = new _ShowZeroValueBarDonutDataPointViewLayoutPlugin();

		private string _name;

		private string _type;

		private double _priority;
	}
}
