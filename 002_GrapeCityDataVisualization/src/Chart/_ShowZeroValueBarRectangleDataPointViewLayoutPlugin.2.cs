/*
 * Keeps zero-size bars visible by growing a degenerate rectangle to one unit in the dimension that
 * swap selects. The layout is offered only to bar cartesian plot views that report rectangle bars.
 * The plugin answers interface queries for the view-layout key and its own key before deferring to
 * the base class.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ShowZeroValueBarRectangleDataPointViewLayoutPlugin : _BaseBarRectangleDataPointViewLayout, IViewLayoutBuilder, IQueryInterface, IPlugin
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

		public _ShowZeroValueBarRectangleDataPointViewLayoutPlugin()
		{
			this.name = "";
			this.type = _BuildInViewLayoutBuilderCollection._pluginType;
			this.priority = 60.0;
		}

		public override IRectangle layout(IRectangle rectangle, bool swap)
		{
			IRectangle result = rectangle.clone();
			// Without swap the height is checked, so a height of 0 or less, such as -2, becomes 1.
			// With swap the width is checked instead. A positive size is kept.
			if (result.height <= 0.0 && !swap)
			{
				result.height = 1.0;
			}
			if (result.width <= 0.0 && swap)
			{
				result.width = 1.0;
			}
			return result;
		}

		public IQueryInterface buildViewLayout(IViewModel owner)
		{
			IPlotView plotView = _PlotViewModelUtility._toPlotView(owner);
			if (plotView != null && plotView is IBarCartesianPlotView && (plotView as IBarCartesianPlotView)._isRectangleBar())
			{
				return this;
			}
			return null;
		}

		public override IQueryInterface queryInterface(string name)
		{
			if (name == "++ViewLayoutPlugin" || name == "++ShowZeroValueBarLayoutDataPointViewLayout")
			{
				return this;
			}
			return base.queryInterface(name);
		}

		public static readonly _ShowZeroValueBarRectangleDataPointViewLayoutPlugin defaultPlugin = new _ShowZeroValueBarRectangleDataPointViewLayoutPlugin();

		private string _name;

		private string _type;

		private double _priority;
	}
}
