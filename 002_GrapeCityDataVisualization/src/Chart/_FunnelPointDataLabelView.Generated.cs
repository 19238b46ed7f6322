/*
 * Data label view for funnel points that adds no behaviour of its own. It passes the point view,
 * content and option straight to the cartesian label base.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	public class _FunnelPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, IFunnelPointView where TOption : class, IPlotConfigTextOption
	{
		public _FunnelPointDataLabelView(TPointView pointView, IDataLabelContent content, TOption option) : base(pointView, content, option)
		{
		}
	}

}
