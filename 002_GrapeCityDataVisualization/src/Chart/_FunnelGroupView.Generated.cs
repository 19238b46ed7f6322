/*
 * Group view for funnel plots whose only specialization is the series view it builds. Each series
 * data in the group gets a _FunnelSeriesView owned by this group. All other group behaviour comes
 * from the cartesian base class.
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
	public class _FunnelGroupView<TDefinition, TOwnerView, TData> : _BaseCartesianGroupView<TDefinition, TOwnerView, TData, IBarCartesianSeriesView> where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, ICartesianPlotView, IWithDefinition<TDefinition> where TData : class, ICartesianGroupData
	{
		public _FunnelGroupView(TOwnerView ownerView, TData data) : base(ownerView, data)
		{
		}

		/// <summary>
		/// The index argument is not passed on. The series view receives only this group and its
		/// data.
		/// </summary>
		protected override IBarCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
		{
			return new _FunnelSeriesView<TDefinition, _FunnelGroupView<TDefinition, TOwnerView, TData>>(this, data);
		}
	}

}
