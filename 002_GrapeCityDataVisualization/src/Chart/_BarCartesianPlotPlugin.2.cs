using System;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.TypeScript;
using DotNetProxy;
using DotNetProxy.Internal;
using TypeDef.DataVisualization.Infrastructure;
#if NodeRuntime
using PlotOption = global::Object;
#else
using Scale = GrapeCity.DataVisualization.Options.IStringNumberDateTimeAutoOption;
using GrapeCity.DataVisualization.Options;
#endif
#region module GrapeCity.DataVisualization.Chart
using PlotType = System.String;
using TextAlignment = System.String;
using TextAnchor = System.String;
using TextBaseline = System.String;
using TextPosition = System.String;
using PieSeriesOption_radius = GrapeCity.DataVisualization.Chart.DefaultSeriesRadiusStringOrNumberOption;
namespace GrapeCity.DataVisualization.Chart
{
	public class _BarCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _BarCartesianPlotPlugin()
		{
			name = GrapeCity.DataVisualization.Chart.Internal.PluginManager_DefNames._barCartesianPlugin;
			priority = 0;
		}
		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
		{
			if (option.type == GrapeCity.DataVisualization.Chart.Internal.Definitions_PlotType._bar)
			{
				return new _BarCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
			}
			return null;
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			if (name == "IPlotDefinitionBuilder" || name == "IPlugin")
			{
				return this;
			}
			return null;
		}
	}
}
#endregion
