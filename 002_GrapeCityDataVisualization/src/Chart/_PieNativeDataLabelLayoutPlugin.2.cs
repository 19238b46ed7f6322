/*
 * A second pie data-label layout plugin that follows the same rules as the LibreOffice one. For
 * pie plots in Cartesian or radial axis mode whose labels use automatic overlap handling, it
 * builds a policy; for every other plot view it returns null. queryInterface answers for the
 * layout-builder and plugin roles with this object.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _PieNativeDataLabelLayoutPlugin : INativeDataLabelLayoutBuilder, IQueryInterface, IPlugin
	{
		public static readonly _PieNativeDataLabelLayoutPlugin _defaultPlugin = new _PieNativeDataLabelLayoutPlugin();

		private string _name;

		private string _type;

		private double _priority;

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

		public _PieNativeDataLabelLayoutPlugin()
		{
			// Only the name differs from the LibreOffice plugin. The type comes from the same
			// built-in collection constant, and the priority is also 0.
			name = "piechart-datalabel-layout-plugin/native";
			type = _BuildInNativeDataPointLabelLayoutBuilderCollection._pluginType;
			priority = 0.0;
		}

		public IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(IPlotView plotView)
		{
			AxisMode axisMode = default(AxisMode);
			OverlappingLabels dataLabelOverlappingLabels = default(OverlappingLabels);
			if (plotView is ICartesianPlotView && plotView is IBarCartesianPlotView barCartesianPlotView)
			{
				axisMode = barCartesianPlotView._getCartesianPlotDefinition()._getAxisMode();
				dataLabelOverlappingLabels = barCartesianPlotView._getDataLabelDefinitionForPointView()._getDataLabelOption().overlappingLabels;
				bool flag = barCartesianPlotView._isPie();
				// Accepts Cartesian or Radial axis mode with Auto overlapping on a pie view. It
				// then builds the same _LibreOfficePiePlotDataLabelViewLayout that the LibreOffice
				// plugin builds.
				if ((!(axisMode != AxisMode.Cartesian) || axisMode == AxisMode.Radial) && dataLabelOverlappingLabels == OverlappingLabels.Auto && flag)
				{
					return new _LibreOfficePiePlotDataLabelViewLayout<IBarCartesianPlotView>(barCartesianPlotView);
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// The match is case-sensitive; any other name returns null.
			if (name == "layoutbuilder" || name == "plugin")
			{
				return this;
			}
			return null;
		}
	}
}
