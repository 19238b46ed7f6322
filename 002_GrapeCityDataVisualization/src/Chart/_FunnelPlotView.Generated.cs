/*
 * Funnel plot view built on the bar cartesian plot view. It creates a funnel group view for each
 * group data and lays the plot out with the bar layout policy. It also computes the bar width from
 * the funnel type, plot options and configuration options, then hands it to a width policy chosen
 * by plugins.
 */
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Visual.Common;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Custom;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.PluginInterfaces;
using GrapeCity.DataVisualization.Chart.Models;
using GrapeCity.DataVisualization.Chart.Models.ThemeInterfaces;
using GrapeCity.DataVisualization.Chart.Themes;
using GrapeCity.DataVisualization.Chart.Components;
using GrapeCity.DataVisualization.Chart.Components.Animation;
using GrapeCity.DataVisualization.Chart.Components.Renderables;
using GrapeCity.DataVisualization.Chart.CSharp;

namespace GrapeCity.DataVisualization.Chart
{
	public class _FunnelPlotView<TOwnerView> : _BaseBarCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>, IFunnelPlotView where TOwnerView : class, IPlotListLayoutView
	{
		public _FunnelPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(ownerView, definition, plotData)
		{
		}

		protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
		{
			// Each group is created with this plot view as its owner, and the index is dropped.
			return new _FunnelGroupView<ICartesianPlotDefinition, _FunnelPlotView<TOwnerView>, ICartesianGroupData>(this, data);
		}

		protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
		{
			return new _BarCartesianPlotLayoutPolicy();
		}

		protected override double _createBarWith(IConfigOption configOption, IPlotConfigOption plotConfigOption)
		{
			var barOption = configOption.bar;
			var plotBarOption = plotConfigOption.bar;
			// When the funnel type computed from the options is the default one, the starting
			// width is the larger of _barBottom and _barTop. For any other funnel type it starts
			// as null.
			double? inSeriesBarWidthOption = _FunnelUtility._calculateFunnelType(configOption, plotConfigOption) != default(_FunnelType) ? null : Math.max(this._barBottom(), this._barTop());
			// A valid plot-level bar width takes precedence over the configuration-level one.
			// Whichever applies is combined with the starting width through Math.max.
			if(plotBarOption != null && plotBarOption.width != null && !Functions.isNaN(plotBarOption.width))
			{
				inSeriesBarWidthOption = Math.max(plotBarOption.width, inSeriesBarWidthOption);
			}
			else if(barOption != null && barOption.width != null && !Functions.isNaN(barOption.width))
			{
				inSeriesBarWidthOption = Math.max(barOption.width, inSeriesBarWidthOption);
			}

			// The final width comes from the policy that the default builders select for the
			// plot's plugins, given this view and the computed option.
			return _BuildInBarWidthOptionPolicyBuilderCollection._defaultBuildInBarWidthOptionPolicyBuilders()._barWidthOptionPolicy(this._definition._plotConfigOption.plugins, this._definition._pluginCollection).buildBarWidthOption(this, inSeriesBarWidthOption);
		}
	}

}
